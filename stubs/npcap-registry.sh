#!/usr/bin/env bash
# Stand-in for the Npcap installer's registry entry (HKLM\SOFTWARE\WOW6432Node\Microsoft\Windows\
# CurrentVersion\Uninstall\NpcapInst, DisplayVersion), which ScriptAction and the program check.
# Writes it into Mono's registry: $MONO_REGISTRY_PATH (default /etc/mono/registry).
# Usage: stubs/npcap-registry.sh [version]   (default 1.75; libpcap does the capturing here)
set -e
key="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/wow6432node/microsoft/windows/currentversion/uninstall/npcapinst"
mkdir -p "$key"
printf '<values>\n  <value name="DisplayVersion" type="string">%s</value>\n</values>\n' "${1:-1.75}" > "$key/values.xml"
