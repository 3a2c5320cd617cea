using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Allgemeine Informationen über eine Assembly können über die folgenden 
// Attribute gesteuert werden. Ändern Sie diese Attributwerte, um die Informationen zu ändern,
// die einer Assembly zugeordnet werden.

// Die allgemeinen Informationen über eine Assembly werden über den folgenden
// Satz von Attributen gesteuert. Ändern Sie diese Attributwerte, um die Informationen zu ändern,
// die einer Assembly zugeordnet sind.
[assembly: AssemblyTitle("")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Wenn COM von außen auf die Assembly zugreifen muss, muss das ComVisible-Attribut
// TRUE sein, um den COM-Zugriff auf dieses Assembly zu ermöglichen. Ist dies nicht der Fall,
// ist der Zugriff auf einzelne Typen mithilfe des ComVisible-Attributs verfügbar.
[assembly: ComVisible(false)]

// Die folgende GUID ist für die ID der Typbibliothek, falls dieses Projekt für COM verfügbar gemacht wird
[assembly: Guid("99de9bd3-9834-43a1-a274-89221f020d03")]

// Versionsinformationen für eine Assembly bestehen aus den folgenden vier Werten:
//      Hauptversion
//      Nebenversion
//      Buildnummer
//      Revision

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
