// Stand-in for the SentinelNET licence service of the protection key, which is outside code and
// not to be had here. It always refuses: no protection key is ever found.
using System;

namespace SentinelNET
{
    public enum ProductId
    {
        V2
    }

    public static class Sentinel
    {
        public static void InitInstance(ProductId product, int loginTimeout, int checkInterval, long protectionKeyId, int feature)
        {
            throw new InvalidOperationException(String.Format(
                "No protection key found for product {0} (key id {1}): the program cannot start.", product, protectionKeyId));
        }

        public static void Logout()
        {
        }
    }
}
