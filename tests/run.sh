#!/usr/bin/env bash
# Builds Suite.sln and runs the test projects one at a time (their forms share one X server). Needs MariaDB up with db/
# (db/up.sh) and an X server (xvfb-run -a).
cd "$(dirname "$0")/.."
dotnet build Suite.sln -nologo -v q || exit 1
rc=0
for project in tests/*.Tests/*.Tests.csproj; do
  # a test that runs 90 s without ending (a dialog no test answers) is named and its project's run aborted
  dotnet test "$project" --no-build --blame-hang --blame-hang-timeout 90s --blame-hang-dump-type none || rc=1
done
exit $rc
