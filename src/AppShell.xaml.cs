using System.Collections.Generic;

namespace Einkaufsliste
{
    [Microsoft.Maui.Controls.Xaml.XamlFilePath("AppShell.xaml")]
    public class AppShell : Microsoft.Maui.Controls.Shell
    {
        public AppShell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Home is the only shell item, and the disabled flyout hides the menu.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
        private void InitializeComponent()
        {
            global::Microsoft.Maui.Controls.DataTemplate mainPageTemplate = new global::Microsoft.Maui.Controls.DataTemplate(typeof(global::Einkaufsliste.MainPage));
            global::Microsoft.Maui.Controls.ShellContent homeContent;
            global::Microsoft.Maui.Controls.Shell shell = this;
            global::Microsoft.Maui.Controls.Internals.INameScope nameScope = global::Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(shell) ?? new global::Microsoft.Maui.Controls.Internals.NameScope();
            global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(shell, nameScope);
            ((global::Microsoft.Maui.Controls.Shell)shell).SetValue(global::Microsoft.Maui.Controls.Shell.FlyoutBehaviorProperty, global::Microsoft.Maui.FlyoutBehavior.Disabled);
            ((global::Microsoft.Maui.Controls.Page)shell).SetValue(global::Microsoft.Maui.Controls.Page.TitleProperty, "Einkaufsliste");
            (homeContent = new global::Microsoft.Maui.Controls.ShellContent()).SetValue(global::Microsoft.Maui.Controls.ShellContent.TitleProperty, "Home");
            homeContent.SetValue(global::Microsoft.Maui.Controls.ShellContent.ContentTemplateProperty, mainPageTemplate);
            homeContent.Route = "MainPage";
            ((global::System.Collections.Generic.ICollection<global::Microsoft.Maui.Controls.ShellItem>)((global::Microsoft.Maui.Controls.Shell)shell).GetValue(global::Microsoft.Maui.Controls.Shell.ItemsProperty)).Add(homeContent);
        }
    }
}
