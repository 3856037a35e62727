namespace LoginProtocolClient
{
    /// <summary>
    /// Request ids of the login protocol. getProtocol() of each CS_ message returns its member
    /// cast to short. Same rule as the game protocol (ProtocolClient.ModuleEnum): a request whose
    /// reply SC_X has opcode N in LoginProtocolClient.MessageHandler has the id N - 1. The login
    /// server is a different server from the game server, so the session messages reuse the game
    /// protocol's numbers (SESSION_OPEN 225/226, SESSION_CLOSE 228/229, SESSION_HB 235) and the
    /// login messages take their own block: replies 1026..1042, each request one below its reply.
    /// Replies without a request here: SC_SESSION_CLOSE 229, SC_CheckProtocol 1026, SC_NOTIFY 1042.
    /// </summary>
    public enum ModuleEnum
    {
        CS_SESSION_OPEN = 225,
        SESSION_HB = 235,
        CS_Login = 1027,
        CS_QuickLogin = 1029,
        CS_SDKLogin = 1031,
        CS_MobilePhoneLogin = 1033,
        CS_Register = 1035,
        CS_SelectGame = 1037,
        CS_BillBoard = 1039,
    }
}
