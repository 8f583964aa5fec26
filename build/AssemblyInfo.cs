// The plug-in's registrations with the CAD host, which each of its modules declared for its own
// assembly: the classes initialized at load and the classes that hold its commands (the command
// report, MCReport.CommandReport, lists them).
using Autodesk.AutoCAD.Runtime;

[assembly: ExtensionApplication(typeof(DaldaZo.InitPelretecProject))]
[assembly: ExtensionApplication(typeof(Pelretec.Graphics.AutoCADMessage))]
[assembly: CommandClass(typeof(Pelretec.RegisterCommand.RegisterCommonCommand))]
[assembly: CommandClass(typeof(Pelretec.RegisterCommand.RegisterPlusCommonCommand))]
[assembly: CommandClass(typeof(Pelretec.RegisterCommand.RegisterCatalogueCommand))]
[assembly: CommandClass(typeof(Pelretec.RegisterCommand.RegisterDesignCommand))]
[assembly: CommandClass(typeof(Pelretec.RegisterCommand.RegisterDraftCommand))]
[assembly: CommandClass(typeof(Pelretec.RegisterCommand.RegisterPropconCommand))]
[assembly: CommandClass(typeof(Pelretec.DwgText.RegisterPlusCommonCommand))]
[assembly: CommandClass(typeof(Pelretec.Graphics.AutoCADMessageCommand))]
