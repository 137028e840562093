#!/usr/bin/env python3
"""Stand-in for the data-center server that 005's DataCenterUploader uploads to (a web service of
the maker's; it can't be had).

An HTTP server on 127.0.0.1 that keeps what the machines send, under FOLDER:

  POST /api/heartbeat          JSON {MachineId, DeviceName, State, Time}
                               -> one line appended to FOLDER/heartbeats.jsonl
  POST /api/inspection-records JSON InspectionRecord (Id, MachineId, Project, LotNo, counts, ...)
                               -> FOLDER/records/<Id>.json (a record sent again replaces it)
  POST /api/files              JSON FileUploadDto (MachineId, InitSequence, FileName, FilePath,
                               BaseDir, FileSize, FileType, ImageType, ResultImageType, Bytes as
                               base64) -> the bytes at FOLDER/files/<MachineId>/<FilePath>, the
                               other fields as one line of FOLDER/files.jsonl

Each answers 200 {"Success": true}; a body that is not JSON, lacks the fields or whose Bytes do not
match FileSize gets 400, another path 404.
Usage: data_center.py FOLDER [PORT]   (PORT 0 or none: a free port). It prints
"listening on 127.0.0.1:<port>" once it listens.
"""
import base64
import json
import os
import re
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

FOLDER = None
LOCK = threading.Lock()


def safe_parts(path):
    """The path's parts, split at either separator, without empty, . or .. parts."""
    return [p for p in re.split(r"[\\/]+", path or "") if p not in ("", ".", "..")]


def append_line(name, obj):
    with open(os.path.join(FOLDER, name), "a", encoding="utf-8") as f:
        f.write(json.dumps(obj, ensure_ascii=False) + "\n")


def heartbeat(body):
    if not body.get("MachineId"):
        return False
    with LOCK:
        append_line("heartbeats.jsonl", body)
    return True


def inspection_record(body):
    parts = safe_parts(str(body.get("Id", "")))
    if len(parts) != 1:
        return False
    folder = os.path.join(FOLDER, "records")
    os.makedirs(folder, exist_ok=True)
    with open(os.path.join(folder, parts[0] + ".json"), "w", encoding="utf-8") as f:
        json.dump(body, f, ensure_ascii=False, indent=2)
    return True


def file_upload(body):
    parts = safe_parts(body.get("FilePath"))
    machine = safe_parts(body.get("MachineId"))
    if not parts or len(machine) != 1 or body.get("Bytes") is None:
        return False
    data = base64.b64decode(body.pop("Bytes"))
    if len(data) != body.get("FileSize"):
        return False
    path = os.path.join(FOLDER, "files", machine[0], *parts)
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, "wb") as f:
        f.write(data)
    with LOCK:
        append_line("files.jsonl", body)
    return True


ROUTES = {
    "/api/heartbeat": heartbeat,
    "/api/inspection-records": inspection_record,
    "/api/files": file_upload,
}


class Handler(BaseHTTPRequestHandler):
    # HTTP/1.1 answers the client's "Expect: 100-continue" at once and keeps the connection.
    protocol_version = "HTTP/1.1"

    def answer(self, status, obj):
        data = json.dumps(obj).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        route = ROUTES.get(self.path.rstrip("/"))
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length)
        if route is None:
            return self.answer(404, {"Success": False})
        try:
            body = json.loads(raw.decode("utf-8-sig"))
            ok = isinstance(body, dict) and route(body)
        except ValueError:
            ok = False
        self.answer(200 if ok else 400, {"Success": ok})

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.command, fmt % args))


def main():
    global FOLDER
    if len(sys.argv) not in (2, 3):
        sys.exit("usage: data_center.py FOLDER [PORT]")
    FOLDER = sys.argv[1]
    os.makedirs(FOLDER, exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) == 3 else 0), Handler)
    print("listening on 127.0.0.1:%d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
