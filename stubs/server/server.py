"""Stand-in for the game-data server: answers GetGameData.aspx and GetVideoRewards.aspx with the
XML files beside it, and 404 for anything else. The game's URLs stay as written: clients reach it
as an HTTP proxy (http_proxy=http://127.0.0.1:PORT).
Usage: python3 server.py PORT   (0 picks a free port; the port is printed on the first line)"""
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
FILES = {'/GetGameData.aspx': 'GameData.xml', '/GetVideoRewards.aspx': 'VideoRewards.xml'}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        name = FILES.get(urlsplit(self.path).path)
        if name is None:
            self.send_error(404)
            return
        with open(os.path.join(HERE, name), 'rb') as f:
            body = f.read()
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
