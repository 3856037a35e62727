/*
 * Exercises the client's framing and dispatch code with no live connection. Request bytes from
 * Message are put into a __Buffer whole, concatenated or in pieces, and
 * ClientSocket.GetBytePackage hands each completed frame to the Frames sink. Reply frames built by
 * Frame go straight into NetCallbackYJ or NetCallbackLogin, and the entries they queue are drained
 * and checked. Sweep runs opcodes 0..4000 through a fresh dispatcher each and checks every entry
 * against the command class by reflection. The last test goes through a Boot scope, from the login
 * service's AnalySisData to the game list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using SteamDWDLL;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// The wire protocol as the client's own code frames, splits and dispatches it: requests
    /// through Message and ClientSocket's receive buffer, replies through the two MessageHandler
    /// switches into the reply queues, and every queued handler name against the command set that
    /// CommandBase.Analytical looks it up in (an unknown name is dropped silently there).
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Collects every frame that ClientSocket delivers through IAnalysisData, in arrival order,
        /// so tests can count the frames and read them back.
        /// </summary>
        private sealed class Frames : IAnalysisData
        {
            public readonly List<byte[]> Got = new List<byte[]>();

            public void AnalySisData(byte[] data)
            {
                Got.Add(data);
            }
        }

        /// <summary>
        /// The socket is never connected: tests call only GetBytePackage, so the loopback address
        /// and port 0 are never used, and IANA routes delivered frames into the sink.
        /// </summary>
        private static ClientSocket Socket(Frames frames)
        {
            ClientSocket socket = new ClientSocket("127.0.0.1", 0, AddressFamily.InterNetwork);
            socket.IANA = frames;
            socket.Stop = false; // as while the listener runs
            return socket;
        }

        /// <summary>
        /// Builds a reply frame: a 2-byte length that counts the 4 header bytes plus the payload,
        /// then the 2-byte opcode. For example, a body of three ints (12 bytes) gets length 16.
        /// Sweep patches bytes 2 and 3 with the high byte first, so it relies on WriteShort writing
        /// the high byte first.
        /// </summary>
        private static byte[] Frame(short opcode, Action<InStream> body)
        {
            InStream b = new InStream();
            body(b);
            byte[] payload = b.ToArray();
            InStream f = new InStream();
            f.WriteShort((short)(4 + payload.Length));
            f.WriteShort(opcode);
            return f.ToArray().Concat(payload).ToArray();
        }

        /// <summary>
        /// Clearing after the snapshot means a later parse on the same dispatcher starts from an
        /// empty queue; the unknown-opcode check relies on this.
        /// </summary>
        private static ArrayList[] Drain(Queue queue)
        {
            ArrayList[] entries = queue.ToArray().Cast<ArrayList>().ToArray();
            queue.Clear();
            return entries;
        }

        [Fact]
        public void Requests_written_in_one_piece_come_out_as_their_frames_with_id_and_fields()
        {
            // The two requests cover different field shapes: strings, one of them non-ASCII, and
            // an int array.
            RenveVik.CS_PlayerChangeSkin skin = new RenveVik.CS_PlayerChangeSkin { persionid = 5, skin = "皮肤A", idle = "idle_1" };
            RenveVik.CS_PlayerFinishScheme scheme = new RenveVik.CS_PlayerFinishScheme { schemeid = 11, guideid = 2, guidestepid = 3, selectlist = new[] { 7, -1 } };
            byte[] a = new Message(skin).ToBytes();
            byte[] b = new Message(scheme).ToBytes();
            Frames frames = new Frames();
            ClientSocket socket = Socket(frames);
            __Buffer pool = new __Buffer();
            // Both frames go in one write, as two messages arriving in a single receive would.
            byte[] both = a.Concat(b).ToArray();
            pool.Write(both, both.Length);

            socket.GetBytePackage(pool);

            // Both frames are delivered and nothing is left over in the pool.
            Assert.Equal(2, frames.Got.Count);
            Assert.Equal(0, pool.GetLength());
            OutStream r = new OutStream(frames.Got[0]);
            // The length field equals the whole frame length, header included, matching how Frame
            // builds replies.
            Assert.Equal(a.Length, r.ReadShort());
            Assert.Equal((short)ProtocolClient.ModuleEnum.CS_PlayerChangeSkin, r.ReadShort());
            Assert.Equal(5, r.ReadInt());
            Assert.Equal("皮肤A", r.ReadString());
            Assert.Equal("idle_1", r.ReadString());
            Assert.Equal(0, r.getRemain());
            r = new OutStream(frames.Got[1]);
            Assert.Equal(b.Length, r.ReadShort());
            Assert.Equal((short)ProtocolClient.ModuleEnum.CS_PlayerFinishScheme, r.ReadShort());
            Assert.Equal(11, r.ReadInt());
            Assert.Equal(2, r.ReadInt());
            Assert.Equal(3, r.ReadInt());
            // The array is written as a short count (2), followed by each int.
            Assert.Equal(2, r.ReadShort());
            Assert.Equal(7, r.ReadInt());
            Assert.Equal(-1, r.ReadInt());
            Assert.Equal(0, r.getRemain());
        }

        [Fact]
        public void A_frame_split_over_reads_waits_for_its_last_piece()
        {
            byte[] frame = new Message(new RenveVik.CS_PlayerUseItem { itemid = 300, itemcount = 2 }).ToBytes();
            Frames frames = new Frames();
            ClientSocket socket = Socket(frames);
            __Buffer pool = new __Buffer();

            // Only the first byte is written, so even the length field is incomplete.
            pool.Write(frame, 1); // half of the length
            socket.GetBytePackage(pool);
            Assert.Empty(frames.Got);
            // The pool now holds 7 bytes, still fewer than the length field announces, so no frame
            // may be delivered yet.
            pool.Write(frame.Skip(1).ToArray(), 6); // length, id, part of the body
            socket.GetBytePackage(pool);
            Assert.Empty(frames.Got);
            // The remaining bytes complete the frame, which must come out byte for byte while Stop
            // stays false.
            pool.Write(frame.Skip(7).ToArray(), frame.Length - 7);
            socket.GetBytePackage(pool);

            Assert.Single(frames.Got);
            Assert.Equal(frame, frames.Got[0]);
            Assert.False(socket.Stop);
        }

        [Fact]
        public void A_length_below_two_stops_the_listener_and_delivers_nothing()
        {
            Frames frames = new Frames();
            ClientSocket socket = Socket(frames);
            __Buffer pool = new __Buffer();
            // The first two bytes give length 1. GetBytePackage must stop the listener rather than
            // deliver anything.
            byte[] bad = { 0x00, 0x01, 0x01, 0x2A, 0x00, 0x00 };
            pool.Write(bad, bad.Length);

            socket.GetBytePackage(pool);

            Assert.True(socket.Stop);
            Assert.Empty(frames.Got);
        }

        [Fact]
        public void A_game_reply_is_queued_for_its_handler_and_an_unknown_opcode_is_dropped()
        {
            NetCallbackYJ yj = new NetCallbackYJ();
            yj.Init();
            // Opcode 298 with result 0, item 300 and count 2; the tuple check below reads these
            // back from SC_PlayerUseItem.
            OutStream known = new OutStream(Frame(298, b => { b.WriteInt(0); b.WriteInt(300); b.WriteInt(2); }));

            yj.parseMessage(null, known);

            // The parser consumed exactly the three ints.
            Assert.Equal(0, known.getRemain());
            ArrayList entry = Assert.Single(Drain(yj._paramQueue));
            // Each entry is [group, handler name, message]. The handler name, RtUseEquip, differs
            // from the message's own name, so the mapping comes from the opcode switch.
            Assert.Equal(CommandDef.YJ, entry[0]);
            Assert.Equal("RtUseEquip", entry[1]);
            RenveVik.SC_PlayerUseItem reply = Assert.IsType<RenveVik.SC_PlayerUseItem>(entry[2]);
            Assert.Equal((0, 300, 2), (reply.result, reply.itemid, reply.itemcount));

            // 264 is a request id (CS_PlayerAffairList), no reply opcode.
            yj.parseMessage(null, new OutStream(Frame(264, b => b.WriteInt(1))));
            // The unknown opcode queues nothing and throws nothing.
            Assert.Empty(yj._paramQueue);
        }

        /// <summary>
        /// Feeds every opcode 0..4000 with a body of zeros (each count 0, each string empty) and
        /// checks each queued entry the way CommandBase.Analytical will use it, plus the id rule:
        /// a request CS_X goes out as its reply SC_X's opcode minus 1.
        /// </summary>
        private static List<string> Sweep(Func<MessageDispatch> make, int group, Type commands, HashSet<string> reached)
        {
            List<string> faults = new List<string>();
            // One buffer is reused for all opcodes; only bytes 2 and 3 change. The 200 zero bytes
            // serve as the body for every reply.
            byte[] frame = Frame(0, b => { for (int i = 0; i < 200; i++) b.WriteSByte(0); });
            for (int opcode = 0; opcode <= 4000; opcode++)
            {
                // Each opcode gets a new, initialised dispatcher, so a partial or failed parse
                // cannot leave entries that spill into the next opcode.
                MessageDispatch d = make();
                try
                {
                    frame[2] = (byte)(opcode >> 8);
                    frame[3] = (byte)opcode;
                    d.Parse(new OutStream(frame));
                }
                catch (Exception e)
                {
                    // A throwing parse is recorded as, for example, "298: FormatException …", and
                    // the sweep moves on to the next opcode.
                    faults.Add(opcode + ": " + e.GetType().Name + " " + e.Message);
                    continue;
                }
                foreach (ArrayList entry in Drain(d.Queue))
                {
                    // An entry with the wrong shape skips the name and type checks, since they
                    // would index into it blindly.
                    if (entry.Count != 3 || !(entry[0] is int g) || g != group || !(entry[1] is string))
                    {
                        faults.Add(opcode + ": entry is not [" + group + ", name, message]");
                        continue;
                    }
                    string name = (string)entry[1];
                    object message = entry[2];
                    reached.Add(name);
                    MethodInfo method = commands.GetMethod(name); // the lookup CommandBase does
                    if (method == null)
                    {
                        faults.Add(opcode + ": " + commands.Name + " has no public " + name);
                    }
                    else if (method.GetParameters().Length != 1 || !method.GetParameters()[0].ParameterType.IsInstanceOfType(message))
                    {
                        faults.Add(opcode + ": " + commands.Name + "." + name + " does not take " + message.GetType().FullName);
                    }
                    // The request type is found by name in the same namespace: a reply
                    // SC_PlayerUseItem at opcode 298 looks for CS_PlayerUseItem and expects its
                    // getProtocol() to be 297.
                    Type sc = message.GetType();
                    Type cs = sc.Assembly.GetType(sc.Namespace + ".CS_" + sc.Name.Substring(3));
                    if (sc.Name.StartsWith("SC_") && cs != null)
                    {
                        // The request is created with its parameterless constructor only to read
                        // its id.
                        short id = ((IWriteMessage)Activator.CreateInstance(cs)).getProtocol();
                        if (id != opcode - 1)
                        {
                            faults.Add(cs.FullName + " goes out as " + id + ", its reply comes as " + opcode);
                        }
                    }
                }
            }
            return faults;
        }

        /// <summary>
        /// Pairs a parse action with the queue it fills, so Sweep can drive both callbacks the same
        /// way.
        /// </summary>
        private sealed class MessageDispatch
        {
            public Action<OutStream> Parse;
            public Queue Queue;
        }

        [Fact]
        public void Every_game_reply_is_queued_under_a_CommandYJ_handler_that_takes_it()
        {
            // Gathers every handler name queued anywhere in the sweep.
            HashSet<string> reached = new HashSet<string>();

            // Each call builds and initialises a new NetCallbackYJ.
            List<string> faults = Sweep(() =>
            {
                NetCallbackYJ yj = new NetCallbackYJ();
                yj.Init();
                return new MessageDispatch { Parse = s => yj.parseMessage(null, s), Queue = yj._paramQueue };
            }, CommandDef.YJ, typeof(CommandYJ), reached);

            Assert.Empty(faults);
            // Every YJ handler name that CommandDef gives is a CommandYJ method and some reply reaches it.
            HashSet<string> named = new HashSet<string>(typeof(CommandDef).GetFields()
                .Where(f => f.IsLiteral && f.Name.StartsWith("YJ_") && f.FieldType == typeof(string))
                .Select(f => (string)f.GetRawConstantValue()));
            // Each YJ_ constant must name a public CommandYJ method.
            Assert.DoesNotContain(named, n => typeof(CommandYJ).GetMethod(n) == null);
            // Assert.Subset takes the superset first, so every named handler must appear in
            // reached.
            Assert.Subset(reached, named);
        }

        [Fact]
        public void Every_login_reply_is_queued_under_a_CommandLogin_handler_that_takes_it()
        {
            HashSet<string> reached = new HashSet<string>();

            List<string> faults = Sweep(() =>
            {
                NetCallbackLogin login = new NetCallbackLogin();
                login.Init();
                return new MessageDispatch { Parse = s => login.parseMessage(null, s), Queue = login._paramQueue };
            }, CommandDef.LOGIN, typeof(CommandLogin), reached);

            Assert.Empty(faults);
            // The exact eight login handlers, sorted ordinally so the order does not depend on
            // culture.
            Assert.Equal(new[] { "RtBillBoard", "RtLogin", "RtPhoneLogin", "RtQuickLogin", "RtReg", "RtSDKLogin", "RtSelectStroy", "RtSessionOpen" },
                reached.OrderBy(n => n, StringComparer.Ordinal).ToArray());
        }

        [Fact]
        public void A_login_reply_with_a_game_list_reaches_the_game_list_through_the_socket_handler()
        {
            // Inside a Boot scope the MyGirl managers are live, so the reply can travel the full
            // path.
            using (new Boot())
            {
                MyGirl.netMgr.SetNetPhase(NetDef.NetPhase.LOGIN); // as after the login server's connect
                // Opcode 1028 body: result 0, a short count of 2, then an int id, an int type and
                // a string for each game.
                byte[] frame = Frame(1028, b =>
                {
                    b.WriteInt(0);
                    b.WriteShort(2);
                    b.WriteInt(7); b.WriteInt(0); b.WriteString("月卡");
                    b.WriteInt(9); b.WriteInt(-3); b.WriteString("locked");
                });

                // The frame enters through the login service's socket handler as a received frame
                // would, and one frame of updates then lets the queued reply be handled.
                NetService.LoginService.CurrentService().AnalySisData(frame);
                Boot.Frames(1);

                List<LoginDWDLL.GameInfo> games = MyGirl.dataMgr.gameList.GetGameInfoList();
                Assert.Equal(new[] { (7, 0, "月卡"), (9, -3, "locked") }, games.Select(g => (g.gameid, g.type, g.content)).ToArray());
            }
        }
    }
}
