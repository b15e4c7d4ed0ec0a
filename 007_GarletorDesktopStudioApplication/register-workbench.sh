#!/bin/sh
# Start step: lays out the translation tools' installation from the workbench stand-in
# (stubs/Workbench, TW4Win.exe, file version 8), one copy for each program the application starts
# (TT, Tutorials, and the terminology client in MultiTerm), and registers it in Mono's registry:
# TW4Win.Application's local server, which the installation check
# (ApplicationUtil.CheckDrarovexInstallation) looks up, the installation folder, the user interface
# language and the terminology client (see stubs/Workbench/Program.cs). Run once before the first start.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/stubs/Workbench/TW4Win.csproj" -c Debug -nologo -v q
install="$root/stubs/Workbench/bin/TranslationTools"
mkdir -p "$install/TT" "$install/Tutorials" "$install/MultiTerm/Extract"
for name in TT/TW4Win TT/TagEditor TT/WinAlign TT/STaggerF TT/LicenseConsole TT/DrarovexFilterSettings \
	TT/GARLETORDrarovexGlue TT/XLiffConvert Tutorials/demo32 Tutorials/winAlign_tutorial \
	MultiTerm/MultiTerm "MultiTerm/Extract/MultiTerm Extract"; do
	cp "$root/stubs/Workbench/bin/Debug/TW4Win.exe" "$install/$name.exe"
done
mono "$install/TT/TW4Win.exe" /RegServer
