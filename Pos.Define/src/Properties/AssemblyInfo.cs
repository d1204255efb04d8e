using System.Runtime.CompilerServices;

// Mono's xsd makes the typed tables' constructors and XColumn properties internal.
[assembly: InternalsVisibleTo("Pos.Data")]
[assembly: InternalsVisibleTo("ThermalSeller")]
[assembly: InternalsVisibleTo("ThermalRecovery")]
[assembly: InternalsVisibleTo("Tests")]
