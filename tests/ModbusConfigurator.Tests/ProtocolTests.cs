/*
 * Drives the program's serial protocol from the device side, apart from two tests that check the
 * framing and CRC helpers directly. Each device test opens a RawDevice pseudo-terminal and starts
 * the application on its link through AppDriver. It then picks a command from the menu, reads the
 * request the program sends and answers with frames built by RawDevice.Frame and
 * RawDevice.Content, some of them deliberately malformed. Each test is judged by the status-bar
 * text and by the next request the program sends.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ModbusConfigurator.Tests
{
    /// <summary>
    /// HDLC framing, CRC and the error paths of Configurator.GetMessage, against a device played by the test.
    /// </summary>
    public class ProtocolTests
    {
        [Fact]
        public void Crc16_IsTheModbusCrcOfTheGivenLength()
        {
            // The check string 123456789 gives 0x4B37 under the Modbus CRC-16. The trailing plus
            // sign lies beyond the length of 9, so the assertion also shows that only the first
            // pLength bytes are counted.
            Assert.Equal(0x4B37, CRC.CountCRC16(Encoding.ASCII.GetBytes("123456789+"), 9));
        }

        [Fact]
        public void Hdlc_FramesLengthPayloadAndCrcWithControlBytesStuffed()
        {
            // The payload holds each control byte once, so the encoder must escape all three while
            // leaving 0x10 and 0x20 as they are.
            byte[] lPayload = { 0x10, HDLC.START_SEQ, HDLC.END_SEQ, HDLC.MASK_ESCAPE, 0x20 };
            byte[] lFrame = HDLC.EncodeFrame(lPayload);
            // The program's encoder must produce the same bytes as the test's own builder: start
            // byte, then stuffed length, payload and CRC, then end byte.
            Assert.Equal(RawDevice.Frame(RawDevice.Content(lPayload)), lFrame);

            byte[] lDecoded;
            // EmptyFrame and DecodeFrame together undo the stuffing. Only the first lLength bytes
            // of lDecoded are compared, since the buffer may be longer than the decoded content.
            ushort lLength = HDLC.DecodeFrame(HDLC.EmptyFrame(lFrame), out lDecoded);
            Assert.Equal(RawDevice.Content(lPayload), lDecoded.Take(lLength));
        }

        [Fact]
        public void ShortReply_IsATransmitFailure()
        {
            using (RawDevice lDevice = new RawDevice())
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            {
                lApp.Menu("Urządzenie", "Informacje o urządzeniu");
                Assert.Equal(Frames.PING, lDevice.ReadRequest()[0]);
                // A frame whose content is a single byte is too short to hold a length and a CRC,
                // so the program reports the ping as a failed transmission.
                lDevice.Send(new byte[] { HDLC.START_SEQ, 0x01, HDLC.END_SEQ });
                lApp.WaitForStatus("Wysyłanie do urządzenia zakończone niepowodzeniem");
            }
        }

        [Fact]
        public void ConfigurationWrite_IsRetriedAfterBadLengthBadCrcAndNok()
        {
            // Message boxes are answered with OK so an error box shown during the write does not
            // halt the retries, and their texts are collected for the check at the end.
            using (RawDevice lDevice = new RawDevice())
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.OK))
            {
                lApp.Menu("Urządzenie", "Zapisz konfigurację do urządzenia");
                byte[] lRequest = lDevice.ReadRequest();
                // Only the first three bytes are fixed here; the whole request is kept so each
                // retry can be compared with it byte for byte.
                Assert.Equal(new byte[] { Frames.WRITE_MODULE_CONFIGURATION, 1, 1 }, lRequest.Take(3));

                // The OK reply has a one-byte payload, so its content is length low, length high,
                // command, CRC low, CRC high.
                byte[] lOk = RawDevice.Content(Frames.WRITE_MODULE_CONFIGURATION_ANS_OK);
                byte[] lBadLength = (byte[])lOk.Clone();
                // A low length byte of 2 claims two payload bytes where only one follows.
                lBadLength[0] = 2;
                byte[] lBadCrc = (byte[])lOk.Clone();
                // Index 3 is the CRC low byte, so flipping its bits leaves the length and payload
                // intact but the checksum wrong.
                lBadCrc[3] ^= 0xFF;
                foreach (byte[] lBadReply in new[] { lBadLength, lBadCrc, RawDevice.Content(Frames.WRITE_MODULE_CONFIGURATION_ANS_NOK) })
                {
                    lDevice.Send(RawDevice.Frame(lBadReply));
                    // Each bad reply, including the device's NOK answer, must make the program
                    // resend the identical request.
                    Assert.Equal(lRequest, lDevice.ReadRequest());
                }
                lDevice.Send(RawDevice.Frame(lOk));
                lApp.WaitForStatus("Zapis konfiguracji zakończony powodzeniem");
                // Of the three faults only the CRC mismatch shows a message box; the wrong length
                // and the NOK reply are retried without one.
                Assert.Equal(new[] { "Błąd CRC" }, lBoxes.Texts);
                // Once the write succeeds, the program follows it with a SET_CONFIG_HASH request.
                Assert.Equal(Frames.SET_CONFIG_HASH, lDevice.ReadRequest()[0]);
            }
        }

        //one module's part of the configuration, as the device sends it
        private static byte[] ConfigPart(byte pNumber, byte pCount)
        {
            // The module's address is one below its part number, so ConfigPart(1, 1) is the first
            // and only module, with address 0.
            Frames.DeviceStructSerialFrame lPart = new Frames.DeviceStructSerialFrame();
            lPart.mCmd = Frames.READ_MODULE_CONFIGURATION_ANS;
            lPart.mCurrentDeviceNo = pNumber;
            lPart.mNumberOfDevices = pCount;
            lPart.mDeviceConfig = new Structures.DeviceConfig(0);
            lPart.mDeviceConfig.mAddr = (byte)(pNumber - 1);
            return RawDevice.Frame(RawDevice.Content(Serializer.GetBytes(lPart)));
        }

        [Fact]
        public void ConfigurationRead_AcknowledgesTheLastPartAndEndsOnMoreModulesThanSupported()
        {
            using (RawDevice lDevice = new RawDevice())
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            {
                lApp.Menu("Urządzenie", "Odczytaj konfigurację z urządzenia");
                Assert.Equal(Frames.READ_MODULE_CONFIGURATION, lDevice.ReadRequest()[0]);
                // Every part announces 20 modules. Parts 1 to MAX_DEVICES are each acknowledged,
                // while the extra part MAX_DEVICES + 1 gets no acknowledgement and the read ends
                // with a failure status.
                for (byte i = 1; i <= ModbusConfigurator.MAX_DEVICES + 1; i++)
                {
                    lDevice.Send(ConfigPart(i, 20));
                    if (i <= ModbusConfigurator.MAX_DEVICES)
                    {
                        Assert.Equal(Frames.READ_MODULE_CONFIGURATION_ANS_OK, lDevice.ReadRequest()[0]);
                    }
                }
                lApp.WaitForStatus("Odczyt konfiguracji zakończony niepowodzeniem");
                //later commands still go out
                lApp.Menu("Urządzenie", "Informacje o urządzeniu");
                Assert.Equal(Frames.PING, lDevice.ReadRequest()[0]);
                // The test sends no reply, so the ping ends with the no-response status.
                lApp.WaitForStatus("Brak odpowiedzi urządzenia");

                lApp.Menu("Urządzenie", "Odczytaj konfigurację z urządzenia");
                Assert.Equal(Frames.READ_MODULE_CONFIGURATION, lDevice.ReadRequest()[0]);
                // A fresh read of module 1 of 1 is acknowledged and succeeds, so nothing left over
                // from the aborted read blocks the next one.
                lDevice.Send(ConfigPart(1, 1));
                Assert.Equal(Frames.READ_MODULE_CONFIGURATION_ANS_OK, lDevice.ReadRequest()[0]);
                lApp.WaitForStatus("Odczyt konfiguracji zakończony powodzeniem");
            }
        }

        [Fact]
        public void ConfigurationWrite_FailsAfterTheLastRetryAndOnTheAbortSequence()
        {
            using (RawDevice lDevice = new RawDevice())
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            {
                lApp.Menu("Urządzenie", "Zapisz konfigurację do urządzenia");
                // The loop runs mNumberOfRetrys + 1 times, the first attempt plus every retry;
                // with mNumberOfRetrys at 3, that is four NOK replies before the program gives up.
                for (int i = 0; i <= ComSettings.mNumberOfRetrys; i++)
                {
                    Assert.Equal(Frames.WRITE_MODULE_CONFIGURATION, lDevice.ReadRequest()[0]);
                    lDevice.Send(RawDevice.Frame(RawDevice.Content(Frames.WRITE_MODULE_CONFIGURATION_ANS_NOK)));
                }
                lApp.WaitForStatus("Wysyłanie do urządzenia zakończone niepowodzeniem");

                // The status is reset first so the final check cannot pass on the failure text
                // left by the previous write.
                lApp.Ui(() => lApp.Form.SetStatusBar("Gotowy", StatusDisplayImg.INFO, false));
                lApp.WaitForStatus("Gotowy");
                lApp.Menu("Urządzenie", "Zapisz konfigurację do urządzenia");
                Assert.Equal(Frames.WRITE_MODULE_CONFIGURATION, lDevice.ReadRequest()[0]);
                // Eight start bytes with no end byte never form a complete frame.
                lDevice.Send(Enumerable.Repeat(HDLC.START_SEQ, 8).ToArray());
                // Nothing more may be sent within 1.5 seconds, so the write must not be retried
                // after this sequence.
                Assert.Throws<System.TimeoutException>(() => lDevice.ReadRequest(1500));
                // Either the failure or the no-response status is accepted as the end of this
                // write.
                AppDriver.WaitUntil(() => lApp.StatusText.Contains("niepowodzeniem") || lApp.StatusText.Contains("Brak odpowiedzi"));
            }
        }
    }
}
