#!/usr/bin/env python3
"""Stand-in for the lookup server (a server this machine lacks) that tells where a LAN module
is, written from its caller only (LanComm.UdpGetIP).

Listens on 127.0.0.1 UDP port 9751. A request " REQUES<SERIAL=MAC" (MAC with '-') for a device
given on the command line is answered "IP:127.0.0.1 TCP Port:9752" (the LAN module stand-in);
any other device gets "NOT FOUND", which UdpGetIP takes as "device not found".
Start: python3 stubs/lan_lookup.py SERIAL=MAC [SERIAL=MAC ...]
"""
import socket
import sys

known = {arg.replace(":", "-").upper() for arg in sys.argv[1:]}
server = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
server.bind(("127.0.0.1", 9751))
print("Lookup server stand-in on 127.0.0.1 UDP port 9751", flush=True)
while True:
    data, sender = server.recvfrom(512)
    device = data.decode("ascii").strip().split("<", 1)[-1].upper()
    reply = "IP:127.0.0.1 TCP Port:9752" if device in known else "NOT FOUND"
    server.sendto(reply.encode("ascii"), sender)
