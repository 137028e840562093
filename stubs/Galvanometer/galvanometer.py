#!/usr/bin/env python3
"""Stand-in for the galvanometer laser pointer that 005's Tools/Galvanometer.cs drives over a
serial line (frames built by Tools/BuildCommandString.cs).

It opens one end of a pseudo-terminal pair (made by socat) and takes the frames as the device
would: STX 0x02, an ASCII payload, two uppercase hex characters of the XOR of the payload bytes,
CR 0x0D.

  D<slot 2 digits><sign><X 3 digits><sign><Y 3 digits><delay 3 digits>
        loads a position into slot 00-09: X and Y in hundredths of a volt (-5.00 to +5.00),
        the dwell in ms; reply ETX 0x03, 'D', the slot number as a byte, the checksum of these
        two bytes, '0', '0', CR.
  CO    stops the laser and clears the loaded positions; CS runs it over the loaded positions.
        Reply ETX 0x03, the two letters, their checksum, CR.
  A frame whose checksum does not match, or which is none of these, is not taken and gets no
  reply.

After every frame the state is written as JSON to STATE_FILE, if given: "running", "points"
(slot -> x, y volts and delay ms, as loaded now), "accepted" (every frame taken, in order, as
{"cmd": "D"|"CO"|"CS", ...}) and "rejected" (the count of frames not taken).
Usage: galvanometer.py PORT [STATE_FILE]
"""
import json
import os
import re
import sys
import termios
import tty

STX, ETX, CR = 0x02, 0x03, 0x0D


def checksum(payload):
    """The two hex characters BuildCommandString.CheckSum writes for these bytes."""
    value = 0
    for b in payload:
        value ^= b
    return b"%02X" % value


class Galvanometer:
    def __init__(self):
        self.running = False
        self.points = {}
        self.accepted = []
        self.rejected = 0

    def answer(self, frame):
        """The reply to one frame (STX to CR), or None when the frame is not taken."""
        payload, check = frame[1:-3], frame[-3:-1]
        if frame[0] != STX or checksum(payload) != check:
            self.rejected += 1
            return None
        text = payload.decode("ascii", "replace")
        m = re.fullmatch(r"D(\d\d)([+-])(\d{3})([+-])(\d{3})(\d{3})", text)
        if m:
            slot = int(m.group(1))
            x = int(m.group(3)) / 100.0 * (1 if m.group(2) == "+" else -1)
            y = int(m.group(5)) / 100.0 * (1 if m.group(4) == "+" else -1)
            if slot > 9 or abs(x) > 5.0 or abs(y) > 5.0:
                self.rejected += 1
                return None
            point = {"x": x, "y": y, "delay": int(m.group(6))}
            self.points[str(slot)] = point
            self.accepted.append(dict(point, cmd="D", slot=slot))
            reply = bytes([ord("D"), slot])
            return bytes([ETX]) + reply + checksum(reply) + b"00" + bytes([CR])
        if text in ("CO", "CS"):
            self.running = text == "CS"
            if not self.running:
                self.points = {}
            self.accepted.append({"cmd": text})
            return bytes([ETX]) + payload + check + bytes([CR])
        self.rejected += 1
        return None

    def state(self):
        return {"running": self.running, "points": self.points, "accepted": self.accepted,
                "rejected": self.rejected}


def save(device, path):
    if path:
        with open(path + ".tmp", "w") as f:
            json.dump(device.state(), f)
        os.replace(path + ".tmp", path)


def main():
    if len(sys.argv) < 2:
        sys.exit(__doc__)
    device, port, state = Galvanometer(), sys.argv[1], (sys.argv[2] if len(sys.argv) > 2 else None)
    fd = os.open(port, os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd, termios.TCSANOW)
    save(device, state)
    pending = b""
    while True:
        try:
            data = os.read(fd, 256)
        except OSError:  # the other end of the pair has gone
            break
        if not data:
            break
        pending += data
        while bytes([CR]) in pending:
            frame, pending = pending.split(bytes([CR]), 1)
            # Bytes before the frame's STX are line noise.
            start = frame.rfind(bytes([STX]))
            reply = device.answer(frame[start:] + bytes([CR])) if start >= 0 else None
            if start < 0:
                device.rejected += 1
            save(device, state)
            if reply is not None:
                os.write(fd, reply)


if __name__ == "__main__":
    main()
