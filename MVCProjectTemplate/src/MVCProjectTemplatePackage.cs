using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using MVCProjectWiardBase;

namespace MVCProjectTemplate
{
    /// <summary>
    /// The extension's package. When Visual Studio loads it, it hands the status bar to the
    /// conversion and migration jobs and adds their commands to the selected project's menu.
    /// </summary>
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [Guid(PackageGuidString)]
    public sealed class MVCProjectTemplatePackage : Package
    {
        public const string PackageGuidString = "5b0f8d3e-7c1a-4e55-9d2b-3f6a8e41c9d7";

        /// <summary>
        /// The command set and ids that MVCProjectTemplate.vsct gives the six commands.
        /// </summary>
        public static readonly Guid CommandSet = new Guid("a3c94e21-58b6-4f0d-8e7a-2d19c6b05f48");
        public const int ConvertClassicCommandId = 0x0100;
        public const int ConvertMVCCommandId = 0x0101;
        public const int ConvertASPNETCommandId = 0x0102;
        public const int MigrateClassicCommandId = 0x0103;
        public const int MigrateMVCCommandId = 0x0104;
        public const int MigrateASPNETCommandId = 0x0105;

        protected override void Initialize()
        {
            base.Initialize();
            ProjectConfig.statusBarInstance = (IVsStatusbar)GetService(typeof(SVsStatusbar));

            OleMenuCommandService commandService = (OleMenuCommandService)GetService(typeof(IMenuCommandService));
            commandService.AddCommand(new MenuCommand((sender, e) => new MainWindow(SelectedProject(), PlatFormName.MVCClassic).ShowDialog(), new CommandID(CommandSet, ConvertClassicCommandId)));
            commandService.AddCommand(new MenuCommand((sender, e) => new MainWindow(SelectedProject(), PlatFormName.MVC).ShowDialog(), new CommandID(CommandSet, ConvertMVCCommandId)));
            commandService.AddCommand(new MenuCommand((sender, e) => new MainWindow(SelectedProject(), PlatFormName.ASPNET).ShowDialog(), new CommandID(CommandSet, ConvertASPNETCommandId)));
            commandService.AddCommand(new MenuCommand((sender, e) => new MigrationWindow(SelectedProject(), PlatFormName.MVCClassic).ShowDialog(), new CommandID(CommandSet, MigrateClassicCommandId)));
            commandService.AddCommand(new MenuCommand((sender, e) => new MigrationWindow(SelectedProject(), PlatFormName.MVC).ShowDialog(), new CommandID(CommandSet, MigrateMVCCommandId)));
            commandService.AddCommand(new MenuCommand((sender, e) => new MigrationWindow(SelectedProject(), PlatFormName.ASPNET).ShowDialog(), new CommandID(CommandSet, MigrateASPNETCommandId)));
        }

        /// <summary>
        /// The project selected in Solution Explorer, on whose menu the commands stand.
        /// </summary>
        private Project SelectedProject()
        {
            DTE dte = (DTE)GetService(typeof(DTE));
            return (Project)((Array)dte.ActiveSolutionProjects).GetValue(0);
        }
    }
}
