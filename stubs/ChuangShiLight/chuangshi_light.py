#!/usr/bin/env python3
"""Stand-in for the ChuangShi (创视) light controllers that 007 drives over a serial line.

It opens one end of a pseudo-terminal pair (made by socat) and answers the commands of one model
as 007's controllers send them, keeping each channel's settings so that they read back:

  const  constant-light controller ("串口连接"), channels A-D: S<ch><value 0000-0255><T|F>C#
         (T on, F off); it sends no reply, as the controller reads none.
  sp4t   SP-24W124-4T strobe, channels A-D. Query <code><ch>#, reply <code><value>;
         set <code><value 4 digits><ch>#, reply OK. Codes: SI pulse width 0-1000,
         SM trigger mode (set 0 external / 1 internal; read back L external / I internal),
         ST delay 0-2000, SC ratio 0-100, SP internal period 10-1000.
  sp2t   SP-24W90-2T strobe, channels A/B. Width: query S<ch>#, reply <ch><value>; set
         S<ch><value>#, 0-1023. Mode: S<m|n><0|1>#. Delay: ST<G|Y>#, reply <G|Y><value>;
         set ST<value><G|Y>#, 0-2046. Ratio: SN<M|N>#, set SN<value><M|N>#, 0-99.
         Internal period: St<value><G|Y>#, 15-999.
  A command that names no channel of the model, or a value out of range, gets no reply.

After every change the channel settings are written as JSON to STATE_FILE, if given.
Usage: chuangshi_light.py const|sp4t|sp2t PORT [STATE_FILE]
"""
import json
import os
import re
import sys
import termios
import tty

DIGITS = r"(\d{4})"


class Light:
    def __init__(self, model):
        self.model = model
        names = {"const": "ABCD", "sp4t": "ABCD", "sp2t": "AB"}[model]
        if model == "const":
            self.channels = {c: {"value": 0, "on": False} for c in names}
        else:
            self.channels = {c: {"width": 0, "external": True, "delay": 0, "ratio": 0, "period": 100}
                             for c in names}

    def channel(self, letter, letters=None):
        """The channel named by letter; letters maps a model's own letters to channel order."""
        if letters is not None:
            index = letters.find(letter)
            letter = "ABCD"[index] if index >= 0 else None
        return self.channels.get(letter)

    def answer(self, cmd):
        """The reply to one command (without its '#'), or None for no reply."""
        return getattr(self, "answer_" + self.model)(cmd)

    def answer_const(self, cmd):
        m = re.fullmatch(r"S([A-Z])" + DIGITS + r"([TF])C", cmd)
        ch = m and self.channel(m.group(1))
        if ch is None or int(m.group(2)) > 255:
            return None
        ch["value"], ch["on"] = int(m.group(2)), m.group(3) == "T"
        return None

    SP4T = {"SI": ("width", 0, 1000), "ST": ("delay", 0, 2000), "SC": ("ratio", 0, 100),
            "SP": ("period", 10, 1000)}

    def answer_sp4t(self, cmd):
        code = cmd[:2]
        m = re.fullmatch(r"S[IMTCP]([A-Z])", cmd)
        if m:
            ch = self.channel(m.group(1))
            if ch is None:
                return None
            if code == "SM":
                return "SM" + ("L" if ch["external"] else "I")
            return code + "%04d" % ch[self.SP4T[code][0]]
        m = re.fullmatch(r"SM([01])([A-Z])", cmd)
        if m:
            ch = self.channel(m.group(2))
            if ch is None:
                return None
            ch["external"] = m.group(1) == "0"
            return "OK"
        m = re.fullmatch(r"S[ITCP]" + DIGITS + r"([A-Z])", cmd)
        if m:
            key, low, high = self.SP4T[code]
            return self.set(self.channel(m.group(2)), key, int(m.group(1)), low, high)
        return None

    def answer_sp2t(self, cmd):
        m = re.fullmatch(r"S([AB])", cmd)
        if m:
            return m.group(1) + "%04d" % self.channel(m.group(1))["width"]
        m = re.fullmatch(r"S([AB])" + DIGITS, cmd)
        if m:
            return self.set(self.channel(m.group(1)), "width", int(m.group(2)), 0, 1023)
        m = re.fullmatch(r"S([mn])([01])", cmd)
        if m:
            self.channel(m.group(1), "mn")["external"] = m.group(2) == "0"
            return "OK"
        for code, letters, key, low, high in (("ST", "GY", "delay", 0, 2046), ("SN", "MN", "ratio", 0, 99),
                                              ("St", "GY", "period", 15, 999)):
            m = re.fullmatch(code + r"([A-Z])", cmd)
            if m and code != "St":
                ch = self.channel(m.group(1), letters)
                return None if ch is None else m.group(1) + "%04d" % ch[key]
            m = re.fullmatch(code + DIGITS + r"([A-Z])", cmd)
            if m:
                return self.set(self.channel(m.group(2), letters), key, int(m.group(1)), low, high)
        return None

    @staticmethod
    def set(ch, key, value, low, high):
        if ch is None or not low <= value <= high:
            return None
        ch[key] = value
        return "OK"


def save(light, path):
    if path:
        with open(path + ".tmp", "w") as f:
            json.dump(light.channels, f)
        os.replace(path + ".tmp", path)


def main():
    if len(sys.argv) < 3 or sys.argv[1] not in ("const", "sp4t", "sp2t"):
        sys.exit(__doc__)
    light, port, state = Light(sys.argv[1]), sys.argv[2], (sys.argv[3] if len(sys.argv) > 3 else None)
    fd = os.open(port, os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd, termios.TCSANOW)
    save(light, state)
    pending = b""
    while True:
        try:
            data = os.read(fd, 256)
        except OSError:  # the other end of the pair has gone
            break
        if not data:
            break
        pending += data
        while b"#" in pending:
            cmd, pending = pending.split(b"#", 1)
            reply = light.answer(cmd.decode("ascii", "replace"))
            save(light, state)
            if reply is not None:
                os.write(fd, reply.encode("ascii"))


if __name__ == "__main__":
    main()
