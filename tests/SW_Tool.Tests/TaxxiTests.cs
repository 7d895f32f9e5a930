using System;
using System.Collections.Generic;
using System.Linq;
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
            // pool 1 has 2048 blocks: (2048 - 24) / 3 = 674 programs; the clock alone always fits
            Assert.NotNull(Dialog_SendToTaxxi.BuildFrames(Comm(), program, 0, 674, Dialog_SendToTaxxi.PROGRAMS, DateTime.Now));
            Assert.Null(Dialog_SendToTaxxi.BuildFrames(Comm(), program, 0, 675, Dialog_SendToTaxxi.PROGRAMS, DateTime.Now));
            Assert.Single(Dialog_SendToTaxxi.BuildFrames(Comm(), program, 0, 675, Dialog_SendToTaxxi.SUMMER_TIME, DateTime.Now));
        }

        [Fact]
        public void ReadBackPoolBecomesTheFileTheManagersLoad()
        {
            TaxxiComm comm = Comm();
            // the key's memory after the send, erased (FF) behind it
            List<Byte[]> memory = Dialog_SendToTaxxi.BuildFrames(comm, program, 2, 1, Dialog_SendToTaxxi.PROGRAMS, DateTime.Now)
                                  .Select(f => f.Skip(5).Take(8).ToArray()).ToList();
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

            String[] lines = Dialog_LoadFromTaxxi.FileText(blocks).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(6, lines.Length);
            Assert.Equal("0008:00,02,05,01,FF,FF,FF,FF,FF", lines[0]);
            // the managers read 8 bytes behind the 8-character prefix of each line
            Assert.Equal(program[1].Replace(" ", ""), lines[1].Substring(8, 23));
            Assert.Equal(program[3].Replace(" ", ""), String.Join(",", lines.Skip(3).Select(l => l.Substring(8, 23))));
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
