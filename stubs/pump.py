#!/usr/bin/env python3
"""Stand-in for a C3000 syringe pump, which no machine here has: not the device, only enough
of it for the program to run against.

Opens a pseudo-terminal, prints the path of its serial end, and answers the frames sent to its
address (1 unless the first argument gives another character) as the pump would:
"/0", a status byte (0x20 set: ready, bits 0 to 3: error code), data, ETX, CR, LF.
Frames to the general call address "_" are acted on and not answered.
It keeps: initialised or not, the plunger position (0 to 3000), busy for a moment after a move.
Usage: python3 pump.py [address]
"""
import os, re, sys, time, tty

ADDR = sys.argv[1] if len(sys.argv) > 1 else "1"
MAX_POS = 3000
MOVE_TIME = 0.3     # seconds the pump stays busy after a move

initialised = False
position = 0
busy_until = 0.0
pending = []        # commands that wait for R


def run(commands):
    """Runs the stored commands at R and returns the error code, 0 for none."""
    global initialised, position, busy_until
    for letter, number in commands:
        if letter == "Z":
            initialised, target = True, 0
        elif letter in "APD":
            if not initialised:
                return 7
            target = {"A": number, "P": position + number, "D": position - number}[letter]
            if not 0 <= target <= MAX_POS:
                return 3
        else:
            continue    # valve commands I O B E are accepted
        position = target
        busy_until = time.time() + MOVE_TIME
    return 0


def answer(cmd_str):
    """Acts on one command string and returns (error code, data)."""
    global pending, busy_until
    if not re.fullmatch(r"([ZAPDIOBE?QTR]\d*)*", cmd_str):
        return 2, ""
    commands = [(m.group(1), int(m.group(2) or 0)) for m in re.finditer(r"(\D)(\d*)", cmd_str)]
    data = ""
    for letter, number in commands:
        if letter == "T":
            pending, busy_until = [], 0.0
        elif letter == "?":
            data = str(position)
        elif letter == "R":
            error, pending = run(pending), []
            if error:
                return error, data
        elif letter != "Q":
            pending.append((letter, number))
    return 0, data


def main():
    master, slave = os.openpty()
    tty.setraw(slave)
    print(os.ttyname(slave), flush=True)
    frame = b""
    while True:
        frame += os.read(master, 256)
        while b"\r" in frame:
            line, frame = frame.split(b"\r", 1)
            line = line[line.rfind(b"/"):].decode("ascii", "replace")
            if len(line) < 2 or line[1] not in (ADDR, "_"):
                continue
            error, data = answer(line[2:])
            if line[1] == ADDR:
                status = 0x40 | (0x20 if time.time() >= busy_until else 0) | error
                os.write(master, b"/0" + bytes([status]) + data.encode() + b"\x03\r\n")


if __name__ == "__main__":
    main()
