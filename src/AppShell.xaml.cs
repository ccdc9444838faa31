/*
 * Builds a shell with the flyout disabled and a single Home item that creates MainPage through a
 * template.
 */
using Microsoft.Maui.Controls.Internals;

namespace Einkaufsliste
{
    public class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            DataTemplate mainPageTemplate = new DataTemplate(typeof(MainPage));
            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            SetValue(Shell.FlyoutBehaviorProperty, FlyoutBehavior.Disabled);
            SetValue(Page.TitleProperty, "Einkaufsliste");
            ShellContent homeContent = new ShellContent();
            homeContent.SetValue(ShellContent.TitleProperty, "Home");
            homeContent.SetValue(ShellContent.ContentTemplateProperty, mainPageTemplate);
            homeContent.Route = "MainPage";
            Items.Add(homeContent);
        }
    }
}
