#!/bin/sh
# Start step: registers the workbench stand-in (stubs/Workbench, TW4Win.exe, file version 8) in
# Mono's registry as the local server of TW4Win.Application, which the application's installation
# check (ApplicationUtil.CheckDrarovexInstallation) looks up. Run once before the first start.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/stubs/Workbench/TW4Win.csproj" -c Debug -nologo -v q
mono "$root/stubs/Workbench/bin/Debug/TW4Win.exe" /RegServer
