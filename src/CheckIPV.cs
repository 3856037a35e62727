/// <summary>
/// Static helpers that return the host with a fixed suffix appended, or a constant zero.
/// </summary>
public class CheckIPV{ 
        public static string GetIPv6(string mHost, string mPort)
        {
            // mPort is ignored; host "a" yields "a&&ipv4".
            return mHost + "&&ipv4";
        }

        public static int GetLocalLanguage() {
            return 0;
        }

        public static void CopyTextToClipboard(string text) { 
        }
}
