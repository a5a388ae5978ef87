#!/usr/bin/env python3
"""Stand-in for the DAM Master module on a pseudo-terminal: answers the configurator's HDLC protocol and bootloader.

Usage: dam_device.py --link /dev/ttyUSB9 [--firmware 2.1] [--hardware HW1] [--eeprom 1024] [--image PATH]

The pty's slave side is linked as --link so SerialPort.GetPortNames() lists it. Configuration parts, the
configuration hash, the Modbus parameters and the speed are kept as sent; a firmware image written through the
bootloader is saved to --image when programming ends.
"""
import argparse
import os
import signal
import struct
import sys
import threading
import time
import tty

START_SEQ, END_SEQ, MASK_ESCAPE, MASK_CHAR = 0x02, 0x03, 0x7D, 0x20
(PING, PONG, WRITE_CFG, WRITE_CFG_OK, WRITE_CFG_NOK, READ_CFG, READ_CFG_ANS, READ_CFG_ANS_OK, READ_CFG_ANS_NOK,
 RESET_CMD, RESET_CMD_ANS, SET_BAUDRATE, SET_BAUDRATE_ANS, SET_CONFIG_HASH, SET_CONFIG_HASH_ANS, GET_CONFIG_HASH,
 GET_CONFIG_HASH_ANS, SET_MODBUS_PARAMETERS, SET_MODBUS_PARAMETERS_ANS, GET_MODBUS_PARAMETERS,
 GET_MODBUS_PARAMETERS_ANS) = range(21)
DEVICE_CONFIG_SIZE = 1056          # Structures.DeviceConfig
CONFIG_PART_SIZE = 2 + DEVICE_CONFIG_SIZE   # current device number, number of devices, DeviceConfig
MODBUS_PARAMS_SIZE = 16            # Structures.ModbusParams
PROTO_COMMAND, PROTO_ACK = 0x10, 0x11
PROTO_PROGRAMMING_START, PROTO_PROGRAM_WORD, PROTO_PROGRAMMING_END, PROTO_FLASH_ERASE_PROGRESS = 1, 2, 3, 85
ERASE_STEPS = 2


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def hdlc_encode(payload):
    body = struct.pack('<H', len(payload)) + payload
    body += struct.pack('<H', crc16(body))
    out = bytearray([START_SEQ])
    for byte in body:
        if byte in (START_SEQ, END_SEQ, MASK_ESCAPE):
            out += bytes([MASK_ESCAPE, byte ^ MASK_CHAR])
        else:
            out.append(byte)
    out.append(END_SEQ)
    return bytes(out)


def hdlc_decode(frame):
    """frame without START/END; returns the payload or None when length or CRC is wrong"""
    body, escape = bytearray(), False
    for byte in frame:
        if escape:
            body.append(byte ^ MASK_CHAR)
            escape = False
        elif byte == MASK_ESCAPE:
            escape = True
        else:
            body.append(byte)
    if len(body) < 4:
        return None
    length = body[0] | body[1] << 8
    if length != len(body) - 4 or crc16(body[:-2]) != (body[-2] | body[-1] << 8):
        return None
    return bytes(body[2:-2])


class Device:
    def __init__(self, fd, args):
        self.fd, self.args = fd, args
        self.lock = threading.Lock()
        master = bytes([1, 1, 0, 0, 0]) + bytes(DEVICE_CONFIG_SIZE - 3)   # Master 8I8O at address 0
        self.parts = [master]
        self.read_index = 0
        self.hash = 0
        self.modbus_params = struct.pack('<IB', 115200 | 1 << 24, 1) + bytes(11)
        self.baudrate = 115200
        self.erase = None            # None, 'running', 'done'
        self.base_address = 0
        self.image = bytearray()

    def send(self, data):
        with self.lock:
            os.write(self.fd, data)

    def reply(self, payload):
        self.send(hdlc_encode(payload))

    def boot_reply(self, cmd, data=b''):
        frame = bytes([PROTO_ACK, cmd, len(data)]) + data
        self.send(frame + struct.pack('<H', crc16(frame)))

    def handle_command(self, msg):
        cmd = msg[0]
        if cmd == PING:
            fw = self.args.firmware.encode('ascii')[:8].ljust(8, b'\0')
            hw = self.args.hardware.encode('ascii')[:8].ljust(8, b'\0')
            self.reply(bytes([PONG]) + fw + hw + struct.pack('<H', self.args.eeprom))
        elif cmd == WRITE_CFG:
            part = msg[1:]
            if len(part) != CONFIG_PART_SIZE or not 1 <= part[0] <= part[1]:
                self.reply(bytes([WRITE_CFG_NOK]))
                return
            if part[0] == 1:
                self.parts = [None] * part[1]
            self.parts[part[0] - 1] = part
            self.reply(bytes([WRITE_CFG_OK]))
        elif cmd in (READ_CFG, READ_CFG_ANS_OK, READ_CFG_ANS_NOK):
            self.read_index = 0 if cmd == READ_CFG else self.read_index + (cmd == READ_CFG_ANS_OK)
            if self.read_index < len(self.parts):
                self.reply(bytes([READ_CFG_ANS]) + self.parts[self.read_index])
        elif cmd == RESET_CMD:
            self.reply(bytes([RESET_CMD_ANS]))
        elif cmd == SET_BAUDRATE:
            self.baudrate = struct.unpack_from('<i', msg, 1)[0]
            self.reply(bytes([SET_BAUDRATE_ANS]) + struct.pack('<i', self.baudrate))
        elif cmd == SET_CONFIG_HASH:
            self.hash = struct.unpack_from('<H', msg, 1)[0]
            self.reply(bytes([SET_CONFIG_HASH_ANS]) + struct.pack('<H', self.hash))
        elif cmd == GET_CONFIG_HASH:
            self.reply(bytes([GET_CONFIG_HASH_ANS]) + struct.pack('<H', self.hash))
        elif cmd == SET_MODBUS_PARAMETERS:
            self.modbus_params = msg[1:1 + MODBUS_PARAMS_SIZE]
            self.reply(bytes([SET_MODBUS_PARAMETERS_ANS]) + self.modbus_params)
        elif cmd == GET_MODBUS_PARAMETERS:
            self.reply(bytes([GET_MODBUS_PARAMETERS_ANS]) + self.modbus_params)

    def erase_flash(self):
        for step in range(ERASE_STEPS):
            self.boot_reply(PROTO_FLASH_ERASE_PROGRESS, bytes([ERASE_STEPS, step]))
            time.sleep(0.1)
        self.erase = 'done'
        self.boot_reply(PROTO_PROGRAMMING_START)

    def handle_boot(self, frame):
        if crc16(frame[:-2]) != (frame[-2] | frame[-1] << 8):
            return
        cmd, data = frame[1], frame[3:-2]
        if cmd == PROTO_PROGRAMMING_START:
            if self.erase is None:
                self.erase = 'running'
                self.base_address = struct.unpack_from('<I', data)[0]
                self.image = bytearray()
                threading.Thread(target=self.erase_flash, daemon=True).start()
            elif self.erase == 'done':
                self.boot_reply(PROTO_PROGRAMMING_START)
        elif cmd == PROTO_PROGRAM_WORD:
            offset = struct.unpack_from('<I', data, 1)[0] - self.base_address
            chunk = data[5:]
            if len(self.image) < offset + len(chunk):
                self.image.extend(bytes(offset + len(chunk) - len(self.image)))
            self.image[offset:offset + len(chunk)] = chunk
            self.boot_reply(PROTO_PROGRAM_WORD)
        elif cmd == PROTO_PROGRAMMING_END:
            self.erase = None
            if self.args.image:
                with open(self.args.image, 'wb') as image_file:
                    image_file.write(self.image)
            if not self.args.no_end_ack:
                self.boot_reply(PROTO_PROGRAMMING_END)

    def run(self):
        buffer = bytearray()
        while True:
            try:
                chunk = os.read(self.fd, 4096)
            except OSError:
                time.sleep(0.01)
                continue
            buffer += chunk
            while buffer:
                if buffer[0] == START_SEQ:
                    end = buffer.find(bytes([END_SEQ]))
                    if end < 0:
                        break
                    payload = hdlc_decode(buffer[1:end])
                    del buffer[:end + 1]
                    if payload:
                        self.handle_command(payload)
                elif buffer[0] == PROTO_COMMAND:
                    if len(buffer) < 3 or len(buffer) < buffer[2] + 5:
                        break
                    frame = bytes(buffer[:buffer[2] + 5])
                    del buffer[:len(frame)]
                    self.handle_boot(frame)
                else:
                    del buffer[0]


def main():
    parser = argparse.ArgumentParser(description='DAM Master module stand-in on a pseudo-terminal')
    parser.add_argument('--link', required=True, help='name for the pty, e.g. /dev/ttyUSB9')
    parser.add_argument('--firmware', default='2.1')
    parser.add_argument('--hardware', default='HW1')
    parser.add_argument('--eeprom', type=int, default=1024)
    parser.add_argument('--image', help='file receiving the firmware image written through the bootloader')
    parser.add_argument('--no-end-ack', action='store_true', help='leave the end of a firmware upgrade unacknowledged')
    args = parser.parse_args()

    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)

    def stop(*_):
        if os.path.islink(args.link):
            os.remove(args.link)
        sys.exit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    print('DAM stand-in on ' + args.link, flush=True)
    Device(master, args).run()


if __name__ == '__main__':
    main()
