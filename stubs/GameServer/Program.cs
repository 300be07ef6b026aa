// Stand-in for the game's server: entry point that parses arguments and runs the stub.
namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8765;
            string seed = null;
            string cdn = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--seed": seed = args[++i]; break;
                    case "--cdn": cdn = args[++i]; break;
                }
            }
            Server.Run(port, seed, cdn ?? Server.FindDefaultCdn());
        }
    }
}
