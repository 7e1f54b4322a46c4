#!/bin/bash
# Stand-in for Active Directory, which can't be had here: Debian's slapd with a small config, the
# sAMAccountName schema and one user, listening on 127.0.0.1:3890 (suffix dc=corp,dc=test,
# bind cn=admin,dc=corp,dc=test / secret). Prints slapd's pid; `kill` it to stop.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
work=$(mktemp -d)
mkdir -p "$work/data"
cat > "$work/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include $here/samaccount.schema
pidfile $work/slapd.pid
modulepath /usr/lib/ldap
moduleload back_mdb
database mdb
suffix "dc=corp,dc=test"
rootdn "cn=admin,dc=corp,dc=test"
rootpw secret
directory $work/data
CONF
slapadd -q -f "$work/slapd.conf" -l "$here/users.ldif"
slapd -f "$work/slapd.conf" -h "ldap://127.0.0.1:${DIRECTORY_PORT:-3890}/"
for _ in $(seq 50); do [ -s "$work/slapd.pid" ] && break; sleep 0.1; done
cat "$work/slapd.pid"
