#!/usr/bin/env python3
"""Stand-in for the studio's more-games server: answers any GET with the game id given on its
command line, on 127.0.0.1.  Usage: python3 stubs/moregames.py GAME_ID [PORT]  (PORT 8080 by default)
The menu asks a fixed address; run it with http_proxy=http://127.0.0.1:PORT to reach this one."""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

game_id = sys.argv[1].encode()


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.send_header("Content-Length", str(len(game_id)))
        self.end_headers()
        self.wfile.write(game_id)


HTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 8080), Handler).serve_forever()
