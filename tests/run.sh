#!/usr/bin/env bash
# Builds and starts the application as start.sh does, on its own ports, and drives each job over HTTP.
set -u
cd "$(dirname "$0")/.."
export PORT=${TEST_PORT:-18080} FASTCGI_PORT=${TEST_FASTCGI_PORT:-19000}
u=http://127.0.0.1:$PORT
log=$(mktemp) jar=$(mktemp) other=$(mktemp)
./start.sh > "$log" 2>&1 &
app=$!
trap 'kill $app; wait $app; rm -f "$log" "$jar" "$other"' EXIT
for i in $(seq 120); do curl -sf -o /dev/null $u/Home/About && break; sleep 1; done
pass=0 fail=0

# check NAME TEXT CURL-ARGS...: passes when the answer holds TEXT.
check()
{
    local name=$1 want=$2
    shift 2
    local got=$(curl -s -b "$jar" -c "$jar" "$@")
    if [[ $got == *"$want"* ]]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $name: $got"; fi
}

# pages
check "start page" "Welcome to ASP.NET MVC!" $u/
check "Home/About" "<h2>About</h2>" $u/Home/About
check "Order/Index" "Welcome to ASP.NET MVC!" $u/Order
check "Order/About" "<h2>About</h2>" $u/Order/About

# customers: the first gets ID 1, a posted ID is replaced by the next one
check "insert" '{"Data":[{"ID":1,"Name":"Ann"}],"Total":1}' -d Name=Ann $u/Home/Insert
check "insert replaces posted ID" '{"ID":2,"Name":"Bob"}],"Total":2}' -d ID=9 -d Name=Bob $u/Home/Insert
check "select" '{"Data":[{"ID":1,"Name":"Ann"},{"ID":2,"Name":"Bob"}],"Total":2}' $u/Home/Select
check "update renames, keeps ID" '{"ID":2,"Name":"Bobby"}],"Total":2}' -d ID=2 -d Name=Bobby $u/Home/Update
check "bad ID is not stored" '{"ID":2,"Name":"Bobby"}],"Total":2}' -d ID=abc -d Name=X $u/Home/Insert
check "delete" '{"Data":[{"ID":2,"Name":"Bobby"}],"Total":1}' -X POST $u/Home/Delete/1

# orders: IDs count across customers, each select shows one customer's, update keeps CustomerID
check "order insert" '{"Data":[{"OrderID":1,"Description":"a","CustomerID":2}],"Total":1}' -d Description=a "$u/Order/Insert?custID=2"
check "order IDs across customers" '{"Data":[{"OrderID":2,"Description":"b","CustomerID":3}],"Total":1}' -d Description=b "$u/Order/Insert?custID=3"
check "order select" '{"Data":[{"OrderID":1,"Description":"a","CustomerID":2}],"Total":1}' "$u/Order/Select?custID=2"
check "order update" '{"Data":[{"OrderID":1,"Description":"c","CustomerID":2}],"Total":1}' -d Description=c -d CustomerID=3 "$u/Order/Update/1?custID=2"
check "order delete" '{"Data":[],"Total":0}' -X POST "$u/Order/Delete/1?custID=2"
check "order delete keeps others" '{"Data":[{"OrderID":2,"Description":"b","CustomerID":3}],"Total":1}' "$u/Order/Select?custID=3"

# deleting a customer deletes its orders, so none are left for a customer that gets its ID again
curl -s -b "$jar" -c "$jar" -d Description=d "$u/Order/Insert?custID=2" -o /dev/null
curl -s -b "$jar" -c "$jar" -X POST $u/Home/Delete/2 -o /dev/null
check "customer delete takes its orders" '{"Data":[],"Total":0}' "$u/Order/Select?custID=2"

# another browser session has its own, empty lists
jar=$other check "other session's customers" '{"Data":[],"Total":0}' $u/Home/Select
jar=$other check "other session's orders" '{"Data":[],"Total":0}' "$u/Order/Select?custID=3"

echo "$pass passed, $fail failed"
# a failed run shows the host's log, which tells why the application did not start or answer
[ $fail -eq 0 ] || { cat "$log"; false; }
