using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace SW_Tool.Tests
{
    // The frames that send a saved program file to a pool of the programming key, and the key's
    // answers turned back into the file the main window loads
    public class TaxxiTests
    {
        // a saved program file: header, two priority lines and one 24-byte event
        private static readonly String[] program =
        {
            "02, 05, 01",
            "0D, 0E, 0E, 0F, 0F, 10, 10, 10",
            "10, 10, 10, 10, 10, 10, 10, 10",
            "00,  00,00,01,  FE,08,00,  FE,07,00,  00,00,00,00,  00,00,00,00,  00,  00,00,00,00,00"
        };

        private static readonly FieldInfo Field = typeof(Dialog_MainDialog).GetField("eventMng", BindingFlags.NonPublic | BindingFlags.Instance);

        private static object Call(object target, String method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static TaxxiComm Comm()
        {
            TestEnvironment.Configure();
            return new TaxxiComm();
        }

        [Fact]
        public void SendFramesCarryClockAndProgramInBlocks()
        {
            List<Byte[]> frames = Dialog_SendToTaxxi.BuildFrames(Comm(), program, 1, 1, Dialog_SendToTaxxi.PROGRAMS, new DateTime(2024, 3, 5, 6, 7, 8));

            // transfer block, header, 2 priority blocks, 3 event blocks
            Assert.Equal(7, frames.Count);
            for (int i = 0; i < frames.Count; i++)
            {
                Assert.Equal(14, frames[i][0]);
                Assert.Equal(new Byte[] { (Byte)TaxxiCmd.WritePool, 1, 0, (Byte)(8 * i) }, frames[i].Skip(1).Take(4));
                Assert.Equal((Byte)frames[i].Take(13).Sum(b => b), frames[i][13]);
            }
            Assert.Equal(new Byte[] { 0x01, 24, 3, 5, 6, 7, 8, 0xFF }, frames[0].Skip(5).Take(8));
            Assert.Equal(new Byte[] { 0x02, 0x05, 0x01, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }, frames[1].Skip(5).Take(8));
            Assert.Equal(new Byte[] { 0x00, 0x00, 0x00, 0x01, 0xFE, 0x08, 0x00, 0xFE }, frames[4].Skip(5).Take(8));
        }

        [Fact]
        public void ProgramLargerThanThePoolIsRefused()
        {
            // the first pool has 2048 blocks: (2048 - 24) / 3 = 674 programs; the clock alone always fits
            Assert.NotNull(Dialog_SendToTaxxi.BuildFrames(Comm(), program, 0, 674, Dialog_SendToTaxxi.PROGRAMS, DateTime.Now));
            Assert.Null(Dialog_SendToTaxxi.BuildFrames(Comm(), program, 0, 675, Dialog_SendToTaxxi.PROGRAMS, DateTime.Now));
            Assert.Single(Dialog_SendToTaxxi.BuildFrames(Comm(), program, 0, 675, Dialog_SendToTaxxi.SUMMER_TIME, DateTime.Now));
        }

        [Fact]
        public void ReadBackPoolIsLoadedByTheMainWindow()
        {
            // a program as toTaxxiToolStripMenuItem_Click saves it for the send dialog
            Dialog_MainDialog window = TestEnvironment.Start();
            Program.usedTimer = new WelnodexTimer("Top 2 Astro");
            Call(window, "CreateManagerForTimer");
            Event_Manager eventMng = (Event_Manager)Field.GetValue(window);
            eventMng.OnOffEventAdd(PROGRAM_TYPE.WEEKLY, PROGRAM_ID.ON_OFF, new[] { 0, 1, 0, 0, 0, 0, 0, 0 }, 6, 0,
                                   new[] { 0, 0, 0, 1, 0, 0, 0, 0 }, 22, 0, new List<int> { 1, 2 }, null);
            String saved = eventMng.SaveToFile();

            TaxxiComm comm = Comm();
            // the key's memory after the send, erased (FF) behind it
            List<Byte[]> memory = Dialog_SendToTaxxi.BuildFrames(comm, saved.Split(new[] { Environment.NewLine }, StringSplitOptions.None), 2,
                                  eventMng.memorySize, Dialog_SendToTaxxi.PROGRAMS, DateTime.Now).Select(f => f.Skip(5).Take(8).ToArray()).ToList();
            memory.Add(Enumerable.Repeat((Byte)0xFF, 8).ToArray());

            List<Byte[]> blocks = new List<Byte[]>();
            for (int address = 0; ; address += TaxxiComm.BLOCK)
            {
                Byte[] request = comm.Frame(TaxxiCmd.ReadPool, 2, address, new Byte[0]);
                Byte[] answer = comm.Frame(TaxxiCmd.ReadPool | TaxxiCmd.Answer, 2, address, memory[address / 8]);
                Byte[] data = comm.AnswerData(String.Concat(answer.Select(b => b.ToString("X2"))), request);
                if (data.All(b => 0xFF == b))
                    break;
                blocks.Add(data);
            }
            String fileName = Program.localApplicationPath + "receivedFromTAXXI.tmp";
            File.WriteAllText(fileName, Dialog_LoadFromTaxxi.FileText(blocks));

            Assert.True((bool)Call(window, "LoadFromFile", fileName, true));
            Assert.Equal(saved, ((Event_Manager)Field.GetValue(window)).SaveToFile());
        }

        // what the port handler hands on from the bytes received so far: two read requests'
        // frames together, only part of one, and one behind a length byte 0
        [Theory]
        [InlineData("060200000810060200001018", new[] { "060200000810", "060200001018" })]
        [InlineData("0602000008", new String[0])]
        [InlineData("00060200000810", new[] { "060200000810" })]
        public void ReceivedBytesAreHandedOnAsWholeFrames(String received, String[] frames)
        {
            TaxxiComm comm = Comm();
            List<String> handed = new List<String>();
            comm.onDataReceived += frame => handed.Add(frame);
            // the port cannot receive here: the bytes are put where the handler collects them
            typeof(TaxxiComm).GetField("serialInputBuffer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(comm, received);
            Assert.True(System.Threading.Tasks.Task.Run(() => Call(comm, "sPort_DataReceived", new System.IO.Ports.SerialPort(), null)).Wait(5000));
            Assert.Equal(frames, handed);
        }

        [Fact]
        public void WrongAnswersAndEmptyPoolsAreRejected()
        {
            TaxxiComm comm = Comm();
            Byte[] request = comm.Frame(TaxxiCmd.ReadPool, 0, 8, new Byte[0]);
            Byte[] answer = comm.Frame(TaxxiCmd.ReadPool | TaxxiCmd.Answer, 0, 8, new Byte[8]);
            answer[13]++;
            Assert.Null(comm.AnswerData(String.Concat(answer.Select(b => b.ToString("X2"))), request));
            answer = comm.Frame(TaxxiCmd.ReadPool | TaxxiCmd.Answer, 0, 16, new Byte[8]);
            Assert.Null(comm.AnswerData(String.Concat(answer.Select(b => b.ToString("X2"))), request));

            // sent without programs: the transfer block says so
            List<Byte[]> frames = Dialog_SendToTaxxi.BuildFrames(comm, program, 0, 1, Dialog_SendToTaxxi.SUMMER_TIME, DateTime.Now);
            Assert.Null(Dialog_LoadFromTaxxi.FileText(new List<Byte[]> { frames[0].Skip(5).Take(8).ToArray(), new Byte[8] }));
        }
    }
}
