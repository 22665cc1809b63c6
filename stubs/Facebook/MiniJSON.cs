// Stand-in for the Facebook.MiniJSON namespace, which PlatformControl imports and never calls.
namespace Facebook.MiniJSON
{
    public static class Json { }
}
