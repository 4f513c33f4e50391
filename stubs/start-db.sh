#!/usr/bin/env bash
# Starts the local database for runs and tests: MariaDB plus the SQL Server stand-in
# (stubs/SqlServerStandIn, TDS on 127.0.0.1:1433), then (re)creates and loads the schema.
# Idempotent: what is already running is left running; the schema is always reloaded.
#
#   PRIVENEX_DB           main database (default Privenex), dropped and recreated from
#                         Privenex.Operaciones.Datos/sql/*.sql (name order) on every run
#   PRIVENEX_DB_GENERICA  (default PrivenexGenerica)  empty database
#   PRIVENEX_DB_CLIENTES  (default PrivenexClientes)  loaded from stubs/sql/clientes.sql
#   A run with the default PRIVENEX_DB recreates the last two from scratch as well; a run with
#   another PRIVENEX_DB only creates them when they are missing, so it disturbs no one else.
#   PRIVENEX_DB_DIR       MariaDB's folder (default /tmp/privenex-mariadb)
#   PRIVENEX_MYSQL_PORT   MariaDB's TCP port on 127.0.0.1 (default 3307)
set -euo pipefail

STUBS="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(dirname "$STUBS")"
DIR="${PRIVENEX_DB_DIR:-/tmp/privenex-mariadb}"
PORT="${PRIVENEX_MYSQL_PORT:-3307}"
SOCK="$DIR/mysqld.sock"
MAIN="${PRIVENEX_DB:-Privenex}"
GENERICA="${PRIVENEX_DB_GENERICA:-PrivenexGenerica}"
CLIENTES="${PRIVENEX_DB_CLIENTES:-PrivenexClientes}"
SQL=(mariadb --no-defaults --socket="$SOCK" --user=root --default-character-set=utf8mb4)

say() { echo "start-db: $*"; }

# ---- MariaDB --------------------------------------------------------------------------
MARIADBD="$(command -v mariadbd || command -v mysqld || echo /usr/sbin/mariadbd)"
mkdir -p "$DIR"
cat > "$DIR/my.cnf" <<EOF
[mysqld]
datadir=$DIR/data
socket=$SOCK
pid-file=$DIR/mysqld.pid
log-error=$DIR/mariadb.log
bind-address=127.0.0.1
port=$PORT
lower_case_table_names=1
character-set-server=utf8mb4
collation-server=utf8mb4_general_ci
skip-log-bin
innodb_buffer_pool_size=128M
innodb_flush_log_at_trx_commit=2
max_allowed_packet=64M
max_connections=300
max_prepared_stmt_count=1048576
transaction-isolation=READ-COMMITTED
EOF

if "${SQL[@]}" -e 'SELECT 1' >/dev/null 2>&1; then
  say "MariaDB already running ($SOCK)"
else
  if [ ! -d "$DIR/data/mysql" ]; then
    say "initialising $DIR/data"
    mariadb-install-db --defaults-file="$DIR/my.cnf" --user=root --auth-root-authentication-method=socket \
      --skip-test-db >"$DIR/install.log" 2>&1 || { cat "$DIR/install.log"; exit 1; }
  fi
  say "starting MariaDB on $SOCK and 127.0.0.1:$PORT"
  nohup "$MARIADBD" --defaults-file="$DIR/my.cnf" --user=root >>"$DIR/mariadb.out" 2>&1 &
  for _ in $(seq 1 60); do
    "${SQL[@]}" -e 'SELECT 1' >/dev/null 2>&1 && break
    sleep 1
  done
  "${SQL[@]}" -e 'SELECT 1' >/dev/null || { tail -20 "$DIR/mariadb.log"; say "MariaDB did not start"; exit 1; }
fi
# The stand-in's account (TCP, password).
"${SQL[@]}" -e "CREATE USER IF NOT EXISTS 'privenex'@'127.0.0.1' IDENTIFIED BY 'privenex';
  CREATE USER IF NOT EXISTS 'privenex'@'localhost' IDENTIFIED BY 'privenex';
  GRANT ALL PRIVILEGES ON *.* TO 'privenex'@'127.0.0.1' WITH GRANT OPTION;
  GRANT ALL PRIVILEGES ON *.* TO 'privenex'@'localhost' WITH GRANT OPTION;"

# ---- the stand-in ---------------------------------------------------------------------
port_open() { (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; }
PROJ="$STUBS/SqlServerStandIn"
EXE="$PROJ/bin/Release/net48/SqlServerStandIn.exe"
outdated() { [ ! -f "$EXE" ] || [ -n "$(find "$PROJ" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$EXE")" ]; }
if port_open; then
  say "SQL Server stand-in already listening on 127.0.0.1:1433"
  if outdated; then say "note: its sources changed since the build; stop it (its pid: ss -ltnp | grep 1433) and rerun to use them"; fi
else
  if outdated; then
    say "building the stand-in"
    dotnet build "$PROJ/SqlServerStandIn.csproj" -c Release -nologo -v q >"$DIR/standin-build.log" 2>&1 \
      || { cat "$DIR/standin-build.log"; exit 1; }
  fi
  say "starting the SQL Server stand-in (log: $DIR/standin.log)"
  nohup mono "$EXE" --port 1433 --mysql "Server=127.0.0.1;Port=$PORT;User ID=privenex;Password=privenex" \
    >>"$DIR/standin.log" 2>&1 &
  for _ in $(seq 1 60); do port_open && break; sleep 0.5; done
  port_open || { tail -20 "$DIR/standin.log"; say "the stand-in did not start"; exit 1; }
fi

# ---- the schema -----------------------------------------------------------------------
lc() { echo "$1" | tr '[:upper:]' '[:lower:]'; }
recreate() { "${SQL[@]}" -e "DROP DATABASE IF EXISTS \`$(lc "$1")\`; CREATE DATABASE \`$(lc "$1")\`;"; }
exists() { [ -n "$("${SQL[@]}" -N -e "SHOW DATABASES LIKE '$(lc "$1")'")" ]; }
load() { # database file
  "${SQL[@]}" "$(lc "$1")" <"$2" || { say "loading $2 into $1 failed"; exit 1; }
}

say "loading database $MAIN"
recreate "$MAIN"
shopt -s nullglob
FILES=("$ROOT"/Privenex.Operaciones.Datos/sql/*.sql)
shopt -u nullglob
if [ ${#FILES[@]} -eq 0 ]; then
  say "no Privenex.Operaciones.Datos/sql/*.sql yet: $MAIN stays empty"
else
  while IFS= read -r f; do load "$MAIN" "$f"; done < <(printf '%s\n' "${FILES[@]}" | LC_ALL=C sort)
fi

if [ "$(lc "$MAIN")" = "privenex" ] || ! exists "$GENERICA"; then recreate "$GENERICA"; fi
if [ "$(lc "$MAIN")" = "privenex" ] || ! exists "$CLIENTES"; then
  recreate "$CLIENTES"
  load "$CLIENTES" "$STUBS/sql/clientes.sql"
fi
say "ready: SQL Server stand-in on 127.0.0.1,1433 (databases $MAIN, $GENERICA, $CLIENTES)"
