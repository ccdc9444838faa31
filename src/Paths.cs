/*
 * Supplies the menu data file path under local application data.
 */
namespace Einkaufsliste;

public class Paths
{
    public static string MenuDataPath =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MenuData");
}
