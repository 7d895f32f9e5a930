#!/usr/bin/env python3
"""Stand-in for the LAN module (a device this machine lacks), written from its callers only
(LanComm, Dialog_Lan_Download, Dialog_Lan_Upload_progress).

Listens on 127.0.0.1 TCP port 9752. On connect it greets
with "06" (ACK). Requests are ASCII hex lines:
  "78" + address(4) + data(16)  write 8 bytes  -> "87" + address + "00"
  "3C" + address(4)             read 8 bytes   -> "C3" + address + "00" + data(16)
(LanComm.LANCOMMAND: WRITE_REQUEST/WRITE_CONFIRM and READ_REQUEST/READ_CONFIRM.)
Memory is kept for the life of the process; addresses never written read as FF (the end mark
of a download).
Start: python3 stubs/lan_module.py
"""
import socketserver

memory = {}


class Module(socketserver.StreamRequestHandler):
    def handle(self):
        self.wfile.write(b"06\r\n")
        for raw in self.rfile:
            line = raw.decode("ascii").strip().upper()
            kind, address = line[0:2], line[2:6]
            if kind == "78":
                memory[address] = line[6:22]
                reply = "87" + address + "00"
            elif kind == "3C":
                reply = "C3" + address + "00" + memory.get(address, "FF" * 8)
            else:
                continue
            self.wfile.write((reply + "\r\n").encode("ascii"))


socketserver.ThreadingTCPServer.allow_reuse_address = True
server = socketserver.ThreadingTCPServer(("127.0.0.1", 9752), Module)
print("LAN module stand-in on 127.0.0.1 TCP port 9752", flush=True)
server.serve_forever()
