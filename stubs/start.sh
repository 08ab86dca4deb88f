#!/usr/bin/env bash
# Starts the bootstrapper on a stand-in Windows host: builds it, lays a fresh copy of the stand-in
# registry (stubs/registry: .NET 3.5, .NET 4.8 and SharePoint 2016 present, nothing of this product
# installed, no .pdf or .wmv viewer, Program Files at /opt) into a new folder, and points Mono's
# registry at that folder.
set -e
cd "$(dirname "$0")/.."
dotnet build src -nologo -v q
export MONO_REGISTRY_PATH="$(mktemp -d)"
cp -r stubs/registry/. "$MONO_REGISTRY_PATH"
exec mono src/bin/Debug/net48/Setup.exe
