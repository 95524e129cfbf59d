#!/usr/bin/env python3
"""Stand-in for the vendor's web service that the program asks for updates and news and sends feedback,
support reports and crash reports to (Consts.urlUpdatePath, Consts.urlNews, Static.strFeedbackSendUrl,
Static.strSendMailLink). The program reaches it as its HTTP proxy, so requests come in proxy form
(absolute address in the request line); the host asked for is kept for the download addresses.

Data folder (default: data/ beside this file):
  releases/<version>/   one folder per release: *.zip (one with "86" in its name is the 32-bit one),
                        *.exe (setup), description.txt, news.html - all optional
  news/<version>.html   news pages; the newest is the active news
  outbox/               each feedback, support report and crash report is stored here
Start: python3 stubs/VendorService/vendor_service.py [--port 8780] [--data FOLDER]
"""
import argparse, base64, datetime, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit, quote
from xml.sax.saxutils import escape

UPDATE_PATH, NEWS_PATH = "/updates", "/news/feed"          # Consts.urlUpdatePath, Consts.urlNews
MAIL_PATHS = ("/feedback", "/sendmail")                    # Static.strFeedbackSendUrl, Static.strSendMailLink
DATA = None


def version_key(text):
    """'2.1.0.4' or '1.0.0+abc' as a tuple of numbers (a missing part counts as 0)."""
    parts = []
    for part in text.split("+")[0].split("-")[0].split("."):
        digits = "".join(c for c in part if c.isdigit())
        parts.append(int(digits) if digits else 0)
    while parts and parts[-1] == 0:
        parts.pop()
    return tuple(parts)


def newest(folder, is_release):
    """Name of the newest release folder or news page (file name without .html) in folder, or None."""
    if not os.path.isdir(folder):
        return None
    names = [n for n in os.listdir(folder) if os.path.isdir(os.path.join(folder, n)) == is_release
             and (is_release or n.endswith(".html"))]
    names = [n if is_release else n[:-5] for n in names]
    return max(names, key=version_key, default=None)


def xml_answer(root, fields):
    body = "".join(f"<{k}>{escape(str(v).lower() if isinstance(v, bool) else v)}</{k}>" for k, v in fields)
    return f'<?xml version="1.0" encoding="utf-8"?><{root}>{body}</{root}>'


def decode(value):
    """Every field the program sends is Base64 of UTF-8 text."""
    try:
        return base64.b64decode(value, validate=True).decode("utf-8")
    except ValueError:
        return value


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def handle(self):
        try:
            super().handle()
        except ConnectionResetError:
            pass                                           # the program closed a kept-alive connection

    def split(self):
        url = urlsplit(self.path)
        base = f"{url.scheme}://{url.netloc}" if url.netloc else "http://" + self.headers.get("Host", "")
        # '+' of a version such as 1.0.0+abc is sent as it is, so it must not become a space here
        return base, url.path, dict(pair.partition("=")[::2] for pair in url.query.split("&"))

    def answer(self, code, body, ctype="text/xml; charset=utf-8"):
        data = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        base, path, query = self.split()
        releases, news = os.path.join(DATA, "releases"), os.path.join(DATA, "news")
        if path == UPDATE_PATH:
            asked = unquote(query.get("appVersion", ""))
            release = newest(releases, True)
            if release is None or version_key(release) <= version_key(asked):
                return self.answer(200, xml_answer("UpdateObject", [("Active", False)]))
            folder = os.path.join(releases, release)
            files = sorted(os.listdir(folder))
            url = lambda name: f"{base}/releases/{quote(release)}/{quote(name)}" if name else ""
            zips = [f for f in files if f.lower().endswith(".zip")]
            zip86 = next((f for f in zips if "86" in f), zips[0] if zips else None)
            zip64 = next((f for f in zips if f != zip86), zip86)
            setup = next((f for f in files if f.lower().endswith(".exe")), None)
            desc_file = os.path.join(folder, "description.txt")
            desc = open(desc_file, encoding="utf-8").read().strip() if os.path.isfile(desc_file) else ""
            return self.answer(200, xml_answer("UpdateObject", [
                ("Active", True), ("UpdateVersion", release), ("Description", desc),
                ("NewsUrl", url("news.html" if "news.html" in files else None)),
                ("Zip64Url", url(zip64)), ("Zip86Url", url(zip86)), ("SetupUrl", url(setup))]))
        if path == NEWS_PATH:
            page = newest(news, False)
            if page is None:
                return self.answer(200, xml_answer("NewsObject", [("Active", False)]))
            return self.answer(200, xml_answer("NewsObject", [
                ("Active", True), ("NewsUrl", f"{base}/news/{quote(page)}.html"), ("NewsVersion", page)]))
        # release files and news pages, never outside their folders
        for prefix, folder in (("/releases/", releases), ("/news/", news)):
            if path.startswith(prefix):
                parts = [unquote(p) for p in path[len(prefix):].split("/")]
                if all(p not in ("", ".", "..") for p in parts):
                    file = os.path.join(folder, *parts)
                    if os.path.isfile(file):
                        with open(file, "rb") as f:
                            ctype = "text/html; charset=utf-8" if file.endswith(".html") else "application/octet-stream"
                            return self.answer(200, f.read(), ctype)
        self.answer(404, "not found", "text/plain")

    def do_POST(self):
        _, path, _ = self.split()
        body = self.rfile.read(int(self.headers.get("Content-Length", "0")))
        if path not in MAIL_PATHS:
            return self.answer(404, "not found", "text/plain")
        fields, files = {}, []
        ctype = self.headers.get("Content-Type", "")
        if ctype.startswith("multipart/form-data"):
            boundary = ctype.split("boundary=", 1)[1].strip('"').encode()
            for part in body.split(b"--" + boundary)[1:-1]:
                head, _, content = part[2:-2].partition(b"\r\n\r\n")
                disposition = head.decode("utf-8").split("\r\n")[0]
                name = disposition.split('name="', 1)[1].split('"', 1)[0]
                if 'filename="' in disposition:
                    files.append((os.path.basename(disposition.split('filename="', 1)[1].split('"', 1)[0]), content))
                else:
                    fields[name] = decode(content.decode("ascii"))
        else:
            # '+' of Base64 is not always percent-encoded, so it must not become a space here
            for pair in body.decode("ascii").split("&"):
                key, _, value = pair.partition("=")
                fields[key] = decode(unquote(value))
            if path == "/sendmail" and "message" in fields:
                fields["message"] = fields["message"].replace("%26", "&")     # SystemReport.UrlEscape
        outbox = os.path.join(DATA, "outbox")
        os.makedirs(outbox, exist_ok=True)
        stamp = datetime.datetime.now().strftime("%Y%m%d-%H%M%S-%f") + "-" + path.strip("/")
        with open(os.path.join(outbox, stamp + ".txt"), "w", encoding="utf-8") as f:
            for key in ("mailto", "mailfrom", "subject"):
                f.write(f"{key}: {fields.get(key, '')}\n")
            for name, _ in files:
                f.write(f"attachment: {stamp}-{name}\n")
            f.write("\n" + fields.get("message", "") + "\n")
        for name, content in files:
            with open(os.path.join(outbox, f"{stamp}-{name}"), "wb") as f:
                f.write(content)
        self.answer(200, "MailOk", "text/plain")


def main():
    global DATA
    parser = argparse.ArgumentParser(description="Stand-in for the vendor's update, news and mail service")
    parser.add_argument("--port", type=int, default=8780)
    parser.add_argument("--data", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "data"))
    args = parser.parse_args()
    DATA = os.path.abspath(args.data)
    for sub in ("releases", "news", "outbox"):
        os.makedirs(os.path.join(DATA, sub), exist_ok=True)
    server = ThreadingHTTPServer(("localhost", args.port), Handler)
    print(f"vendor service stand-in on http://localhost:{args.port}/ with data in {DATA}", file=sys.stderr)
    server.serve_forever()


if __name__ == "__main__":
    main()
