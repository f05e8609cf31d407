#!/usr/bin/env python3
"""Stand-in for the DDNS provider that the BrilaraDDNS service talks to: its IP-check page
(setting detectIpURL) and its update URL (setting server). Written from cdEngine's calls.

Usage: python3 stubs/ddns_server.py PORT USER PASSWORD HOST[,HOST...]
  GET /                           200, "Current IP Address: <the caller's IPv4 address>"
  GET /update?hosts=H[,H]&ip=IP   Basic authentication as USER/PASSWORD, else 401;
                                  701-707 as cdEngine.doUpdate names them, else 200 and
                                  each host's IP is recorded and printed
"""
import base64
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

port, user, password, account = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4].split(",")
credentials = "Basic " + base64.b64encode((user + ":" + password).encode()).decode()
recorded = {}


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, text, *headers):
        body = text.encode()
        self.send_response(code, text)
        for name, value in headers:
            self.send_header(name, value)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != "/update":
            return self.answer(200, "<html><body>Current IP Address: %s</body></html>" % self.client_address[0])
        if self.headers.get("Authorization") != credentials:
            return self.answer(401, "Unauthorized", ("WWW-Authenticate", 'Basic realm="DDNS"'))
        query = parse_qs(url.query, keep_blank_values=True)
        if "hosts" not in query:
            return self.answer(703, "One parameter 'hosts' is required")
        hosts = [host.strip() for host in query["hosts"][0].split(",")]
        ip = query.get("ip", [""])[0]
        if hosts == [""]:
            return self.answer(705, "Zone cannot be empty")
        for host in hosts:
            if not re.fullmatch(r"[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)+", host):
                return self.answer(704, "Not a dotted name: " + host)
            if host not in account:
                return self.answer(701, "Not in this account: " + host)
        if not re.fullmatch(r"(\d{1,3}\.){3}\d{1,3}", ip) or max(map(int, ip.split("."))) > 255:
            return self.answer(702, "Update failed: not an IPv4 address: " + ip)
        if all(recorded.get(host) == ip for host in hosts):
            return self.answer(707, "Duplicate update")
        for host in hosts:
            recorded[host] = ip
            print("updated %s to %s" % (host, ip), flush=True)
        return self.answer(200, "Updated")


ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
