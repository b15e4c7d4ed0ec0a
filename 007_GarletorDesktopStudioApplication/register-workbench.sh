#!/bin/sh
# Start step: lays out the translation tools' installation from the workbench stand-in
# (stubs/Workbench, TW4Win.exe, file version 8), one copy for each program the application starts
# (TT, Tutorials, and the terminology client in MultiTerm), and registers it for the machine in
# Mono's registry: TW4Win.Application's local server, which the installation check
# (ApplicationUtil.CheckDrarovexInstallation) looks up, the installation folder and the terminology
# client (see stubs/Workbench/Program.cs). Run once, as root, before the first start.
# With "user", registers the installation's per-user part, the user interface language, for the
# user who runs it (no root needed): run so once by each user who starts the program.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
install="$root/stubs/Workbench/bin/TranslationTools"
if [ "$1" = user ]; then
	exec mono "$install/TT/TW4Win.exe" /RegUser
fi
dotnet build "$root/stubs/Workbench/TW4Win.csproj" -c Debug -nologo -v q
mkdir -p "$install/TT" "$install/Tutorials" "$install/MultiTerm/Extract"
for name in TT/TW4Win TT/TagEditor TT/WinAlign TT/STaggerF TT/LicenseConsole TT/DrarovexFilterSettings \
	TT/GARLETORDrarovexGlue TT/XLiffConvert Tutorials/demo32 Tutorials/winAlign_tutorial \
	MultiTerm/MultiTerm "MultiTerm/Extract/MultiTerm Extract"; do
	cp "$root/stubs/Workbench/bin/Debug/TW4Win.exe" "$install/$name.exe"
done
mono "$install/TT/TW4Win.exe" /RegServer
