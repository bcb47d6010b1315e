#!/usr/bin/env python3
"""Stand-in for the licence server's validation function jiVal, which can't be
reached from here. It listens on 127.0.0.1 (port as the first argument, 7071 by
default), takes POST /api/jiVal with a ValidateRequest's JSON and always
refuses: it answers a ValidateResponse whose S (school number) is 0.
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path != "/api/jiVal":
            self.send_error(404)
            return
        request = json.loads(self.rfile.read(int(self.headers["Content-Length"])))
        print("jiVal: refused code", request["S"], flush=True)
        body = json.dumps({"S": 0, "I": False, "C": 0, "L": 0, "N": ""}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 7071), Handler)
print("jiVal stand-in listening on port", server.server_port, flush=True)
server.serve_forever()
