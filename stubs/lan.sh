#!/usr/bin/env bash
# Stand-in for a LAN with LXI instruments: a small test LAN of network namespaces on this
# machine, with a stand-in instrument (stubs/Instrument) in each device that has RPC programs.
#
#   stubs/lan.sh CMD...   makes the LAN, runs CMD inside the PC's namespace lxi-pc, removes
#                         everything again on any exit and returns CMD's status.
#
# lxi-pc has bridge br0 192.168.50.1/24 and a default route via the router 192.168.50.254;
# each device hangs on br0 through a veth. Nothing here touches the machine's own interfaces.
set -u
here=$(cd "$(dirname "$0")" && pwd)
instrument="$here/Instrument/bin/Debug/net10.0/Instrument.dll"
namespaces="lxi-pc lxi-scope1 lxi-meter2 lxi-source3 lxi-router"

cleanup() {
    for ns in $namespaces; do
        if ip netns list | grep -qw "$ns"; then
            ip netns pids "$ns" | xargs -r kill -9 2>/dev/null
            ip netns del "$ns"
        fi
    done
    rm -rf /etc/netns/lxi-pc
}

# device NAME ADDRESS MAC
device() {
    local ns="lxi-$1"
    ip netns add "$ns"
    ip -n lxi-pc link add "v-$1" type veth peer name eth0 netns "$ns"
    ip -n lxi-pc link set "v-$1" master br0 up
    ip -n "$ns" link set eth0 address "$3"
    ip -n "$ns" addr add "$2/24" dev eth0
    ip -n "$ns" link set lo up
    ip -n "$ns" link set eth0 up
    ip -n "$ns" route add default dev eth0
}

# instrument NAME ADDRESS PROGRAMS [SERVICE:PORT [KEY=VALUE ...]] ...
instrument() {
    ip netns exec "lxi-$1" dotnet "$instrument" "$@" >/dev/null 2>&1 & disown
}

cleanup
trap cleanup EXIT
trap 'exit 130' INT TERM
set -e

ip netns add lxi-pc
ip -n lxi-pc link set lo up
ip -n lxi-pc link add br0 type bridge
ip -n lxi-pc addr add 192.168.50.1/24 dev br0
ip -n lxi-pc link set br0 up
mkdir -p /etc/netns/lxi-pc
printf '127.0.0.1 localhost\n192.168.50.11 scope1\n192.168.50.12 meter2\n' > /etc/netns/lxi-pc/hosts
printf 'nameserver 127.0.0.1\n' > /etc/netns/lxi-pc/resolv.conf

device scope1 192.168.50.11 02:00:00:00:00:11
device meter2 192.168.50.12 02:00:00:00:00:12
device source3 192.168.50.13 02:00:00:00:00:13
device router 192.168.50.254 02:00:00:00:00:fe
ip -n lxi-pc route add default via 192.168.50.254

vxi11=395183
sicllan=395180
instrument scope1 192.168.50.11 $vxi11,$sicllan \
    _lxi._tcp:80 txtvers=1 Manufacturer=Stand-in Model=Scope1 SerialNumber=SN0011 FirmwareVersion=1.1 \
    _http._tcp:80 path=/ _vxi-11._tcp:111 _scpi-raw._tcp:5025 _hislip._tcp:4880
instrument meter2 192.168.50.12 $vxi11 \
    _lxi._tcp:80 txtvers=1 Manufacturer=Stand-in Model=Meter2 SerialNumber=SN0012 FirmwareVersion=1.2 \
    _http._tcp:8080 path=/web _vxi-11._tcp:111 _scpi-telnet._tcp:5024
instrument source3 192.168.50.13 $sicllan

# the stand-ins bind port 111 last, once their mDNS services are advertised
for ns in lxi-scope1 lxi-meter2 lxi-source3; do
    for try in $(seq 100); do
        [ -n "$(ip netns exec "$ns" ss -Hlun 'sport = :111')" ] && break
        [ "$try" = 100 ] && { echo "lan.sh: the stand-in instrument in $ns did not start" >&2; exit 1; }
        sleep 0.2
    done
done

set +e
ip netns exec lxi-pc "$@"
exit $?
