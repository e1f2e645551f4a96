/*
 * Connects a GNetworkManager to an in-process GameServer over loopback and checks what reaches Lua
 * listeners registered on ViewEvent. The constructor registers a fresh LuaScriptMgr with GFacade,
 * starts it, installs the listeners, creates the network manager and steps one frame; Dispose
 * closes the connection before resetting the loop and unregistering Lua. Disconnects only reach
 * Lua when EngineLoop.Step runs, so the tests poll by stepping frames and sleeping. The EngineLoop
 * collection keeps these tests from running in parallel with the other tests in that collection.
 */
using System;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("EngineLoop")]
    public class NetworkTests : IDisposable
    {
        // A Lua view listening to the bundle's Network module: each listener keeps what GNetworkManager handed it
        const string ListenLua = @"
got = {}
ViewEvent.AddListener('Network.OnConnect', function(msg) got.connect = 'connected' end)
ViewEvent.AddListener('Network.OnException', function(msg) got.exception = msg end)
ViewEvent.AddListener('Network.OnDisconnect', function(msg) got.disconnect = msg end)
ViewEvent.AddListener('Network.RecvCallback', function(buffer, msg) got.recv = buffer end)
";

        readonly LuaScriptMgr lua = new LuaScriptMgr();
        readonly GNetworkManager net;

        public NetworkTests()
        {
            EngineLoop.Reset();
            // Lua is registered with GFacade before it starts and before the network manager
            // exists.
            GFacade.Instance.AddManager("LuaScriptMgr", lua);
            lua.Start();
            lua.DoString(ListenLua);
            net = new GameObject("NetworkManager").AddComponent<GNetworkManager>();
            EngineLoop.Step();
        }

        public void Dispose()
        {
            // The connection is closed first, while the loop and Lua it reports to still exist.
            net.Close();
            EngineLoop.Reset();
            GFacade.Instance.AddManager("LuaScriptMgr", null);
            lua.Destroy();
        }

        object Got(string key)
        {
            // Reads one field of the Lua table got; a field no listener has set comes back as
            // null.
            return lua.DoString("return got." + key)[0];
        }

        // Connect is heard on the socket's thread, disconnect in the next frame: the test waits for the socket, not Lua
        static void Wait(Func<bool> done)
        {
            // Up to 200 steps of 10 ms, about two seconds, ending early once done holds; the final
            // 100 ms sleep still runs, leaving time for work on the socket's thread.
            for (int i = 0; i < 200 && !done(); i++)
            {
                EngineLoop.Step();
                Thread.Sleep(10);
            }
            Thread.Sleep(100);
        }

        [Fact]
        public void FrameGoesToTheServerAndItsAnswerToLua()
        {
            // Port 0 lets the server take a free port, read back through server.Port.
            GameServer server = GameServer.Start(0);
            net.Connect("127.0.0.1", server.Port);
            Wait(() => net.IsConnected);
            Assert.Equal("connected", Got("connect"));

            // The loop steps frames until Lua's RecvCallback stores the buffer, giving up after
            // 200 tries.
            net.SendPacket(new LuaStringBuffer(Encoding.UTF8.GetBytes("ping")));
            for (int i = 0; i < 200 && Got("recv") == null; i++)
            {
                EngineLoop.Step();
                Thread.Sleep(10);
            }
            Assert.Equal(1, server.Received);
            Assert.Equal("ping", Got("recv"));

            server.Dispose();
            Wait(() => !net.IsConnected);
            // Once the server is gone, Lua's disconnect listener receives the message 'bytesRead <
            // 1'.
            Assert.Equal("bytesRead < 1", Got("disconnect"));
        }

        // The server going away is told to Lua on the main thread, in the frame after it is read
        [Fact]
        public void ServerGoingAwayIsToldToLuaInTheNextFrame()
        {
            GameServer server = GameServer.Start(0);
            net.Connect("127.0.0.1", server.Port);
            Wait(() => net.IsConnected);
            server.Dispose();
            Thread.Sleep(500);
            // Half a second without stepping: the socket has seen the server leave, but Lua has
            // heard nothing; one Step delivers the message.
            Assert.Null(Got("disconnect"));
            EngineLoop.Step();
            Assert.Equal("bytesRead < 1", Got("disconnect"));
        }

        // Lua's OnConnect may send at once (a login): the stream is kept before Lua hears of the connection
        [Fact]
        public void LuaSendsFromOnConnect()
        {
            // A second OnConnect listener sends 'login' as soon as the connection is heard, and a
            // SendCallback listener records any send error.
            lua.DoString(@"ViewEvent.AddListener('Network.OnConnect', function(msg) GNetworkManager.Instance:SendPacket('login') end)
ViewEvent.AddListener('Network.SendCallback', function(buffer, msg) got.sendError = msg end)");
            GameServer server = GameServer.Start(0);
            net.Connect("127.0.0.1", server.Port);
            Wait(() => net.IsConnected);
            for (int i = 0; i < 100 && Got("recv") == null; i++)
            {
                EngineLoop.Step();
                Thread.Sleep(10);
            }
            server.Dispose();
            Wait(() => !net.IsConnected);

            // No send error, and the server's answer to 'login' reaches Lua as recv.
            Assert.Null(Got("sendError"));
            Assert.Equal("login", Got("recv"));
        }

        [Fact]
        public void RefusedConnectionGoesToOnException()
        {
            GameServer server = GameServer.Start(0);
            int port = server.Port;
            // Disposing the server frees its port, so the connection is refused: only OnException
            // is called, with a message containing refused.
            server.Dispose();

            net.Connect("127.0.0.1", port);
            Thread.Sleep(500);

            Assert.False(net.IsConnected);
            Assert.Null(Got("connect"));
            Assert.Contains("refused", (string)Got("exception"));
        }
    }
}
