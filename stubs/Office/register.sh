#!/bin/bash
# Stands in for Outlook's installation: registers Outlook.Application in Mono's registry
# (HKEY_CLASSES_ROOT, kept under /etc/mono/registry), where the program looks for an installed
# Outlook: CurVer (the version its sync checks) and CLSID, whose InprocServer32 names the managed
# class the program opens, the in-memory Outlook of stubs/Office (InMemoryOutlook.OutlookApplication
# in the Office assembly beside the program). Idempotent; no input.
set -euo pipefail
reg=/etc/mono/registry/ClassesRoot
clsid="{0006f03a-0000-0000-c000-000000000046}"
value() { printf '<value name="%s"\ntype="string">%s</value>\n' "$1" "$2"; }
key() { mkdir -p "$reg/$1"; printf '<values>\n%s\n</values>\n' "$2" >"$reg/$1/values.xml"; }
key outlook.application/curver "$(value "" Outlook.Application.12)"
key outlook.application/clsid "$(value "" "$clsid")"
key "clsid/$clsid/inprocserver32" "$(value "" mscoree.dll; value Class InMemoryOutlook.OutlookApplication; value Assembly Office)"
