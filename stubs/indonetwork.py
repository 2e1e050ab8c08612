# Stands in for the indonetwork.co.id site on 127.0.0.1: python3 stubs/indonetwork.py PORT
import json, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse

SELLERS = {  # id: name, phone, product
    "101": ("Sumber Rejeki", "081234567", "kopi bubuk"),
    "102": ("Tani Makmur", "", "biji kopi"),
    "103": ("Bintang Jaya", "021765432", "kopi arabika"),
    "104": ("Baja Prima", "031998877", "pipa besi"),
}


class Site(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        q = parse_qs(url.query)
        user = SELLERS.get(url.path[10:]) if url.path.startswith("/api/user/") else None
        if url.path == "/search":
            page = int(q["page"][0])
            found = [i for i, s in SELLERS.items() if q.get("q", [""])[0] in s[2]][page * 2 - 2:page * 2]
            body = "".join('<a href="/company/%s">%s</a>' % (i, SELLERS[i][0]) for i in found)
        elif user:
            body = json.dumps({"data": {"name": user[0], "phone": user[1]}})
        else:
            return self.send_error(404)
        self.send_response(200)
        self.end_headers()
        self.wfile.write(body.encode())


HTTPServer(("127.0.0.1", int(sys.argv[1])), Site).serve_forever()
