#!/usr/bin/env python3
"""Stand-in for the GitHub releases API that the update check asks (GitHubUpdateCheck).

Serves GET /repos/lorrelor/TorteFen/releases with one release whose tag carries the given
version, on loopback only. Point TorteFen at it by setting "UpdateServerUrl" in settings.json
to http://127.0.0.1:<port>.

    python3 serve.py [port] [version]     # defaults: 8765 1.0.9999.0 (newer than a dev build)
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
VERSION = sys.argv[2] if len(sys.argv) > 2 else "1.0.9999.0"


class Releases(BaseHTTPRequestHandler):
    def do_GET(self):
        if not self.path.startswith("/repos/lorrelor/TorteFen/releases"):
            self.send_error(404)
            return
        body = json.dumps([{
            "draft": False,
            "tag_name": VERSION,
            "name": "TorteFen " + VERSION,
            "body": "Stand-in release.",
            "html_url": f"http://127.0.0.1:{PORT}/release/{VERSION}",
        }]).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", PORT), Releases).serve_forever()
