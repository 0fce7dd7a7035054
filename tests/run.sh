#!/usr/bin/env bash
# Builds Suite.sln and runs the test projects one at a time (their forms share one X server). The forms' tests under
# Mono and Xvfb are timing-sensitive and Mono's test host crashes now and then, so a project that fails is run up to
# twice more, each time on db/ loaded anew. Needs MariaDB up with db/ (db/up.sh) and an X server (xvfb-run -a).
cd "$(dirname "$0")/.."
dotnet build Suite.sln -nologo -v q || exit 1
rc=0
for project in tests/*.Tests/*.Tests.csproj; do
  dotnet test "$project" --no-build ||
    (mysql -e 'DROP DATABASE IF EXISTS setup' && bash db/up.sh && dotnet test "$project" --no-build) ||
    (mysql -e 'DROP DATABASE IF EXISTS setup' && bash db/up.sh && dotnet test "$project" --no-build) || rc=1
done
exit $rc
