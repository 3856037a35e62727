using System;
using SteamDWDLL;

namespace LoginProtocolClient
{
    public abstract class MessageHandler
    {
        /// <summary>
        /// Login-server counterpart of RenveVik.MessageHandler.parseMessage: reads the length
        /// short and the opcode short, then the matching message constructor reads the body from
        /// the same buffer. session goes to the handler unchanged.
        /// </summary>
        public void parseMessage(Object session, OutStream buffer)
        {
            short head = buffer.ReadShort();
            short opcode = buffer.ReadShort();
            // The request id of each reply is the opcode minus 1 (ModuleEnum).
            switch (opcode)
            {
                case 235: onSessionHB(session, new SESSION_HB(buffer)); break;
                case 226: onSC_SESSION_OPEN(session, new SC_SESSION_OPEN(buffer)); break;
                case 229: onSC_SESSION_CLOSE(session, new SC_SESSION_CLOSE(buffer)); break;
                case 1026: onSC_CheckProtocol(session, new SC_CheckProtocol(buffer)); break;
                case 1028: onSC_Login(session, new SC_Login(buffer)); break;
                case 1030: onSC_QuickLogin(session, new SC_QuickLogin(buffer)); break;
                case 1032: onSC_SDKLogin(session, new SC_SDKLogin(buffer)); break;
                case 1034: onSC_MobilePhoneLogin(session, new SC_MobilePhoneLogin(buffer)); break;
                case 1036: onSC_Register(session, new SC_Register(buffer)); break;
                case 1038: onSC_SelectGame(session, new SC_SelectGame(buffer)); break;
                case 1040: onSC_BillBoard(session, new SC_BillBoard(buffer)); break;
                case 1042: onSC_NOTIFY(session, new SC_NOTIFY(buffer)); break;
                // An unknown opcode calls no handler; the body after the two shorts is left unread.
                default: break;
            }
        }
        /// <summary>
        /// One abstract callback per case above; NetCallbackLogin implements all of them.
        /// </summary>
        public abstract void onSessionHB(Object session, SESSION_HB message);
        public abstract void onSC_SESSION_OPEN(Object session, SC_SESSION_OPEN message);
        public abstract void onSC_SESSION_CLOSE(Object session, SC_SESSION_CLOSE message);
        public abstract void onSC_CheckProtocol(Object session, SC_CheckProtocol message);
        public abstract void onSC_Login(Object session, SC_Login message);
        public abstract void onSC_QuickLogin(Object session, SC_QuickLogin message);
        public abstract void onSC_SDKLogin(Object session, SC_SDKLogin message);
        public abstract void onSC_MobilePhoneLogin(Object session, SC_MobilePhoneLogin message);
        public abstract void onSC_Register(Object session, SC_Register message);
        public abstract void onSC_SelectGame(Object session, SC_SelectGame message);
        public abstract void onSC_BillBoard(Object session, SC_BillBoard message);
        public abstract void onSC_NOTIFY(Object session, SC_NOTIFY message);
    }
}
