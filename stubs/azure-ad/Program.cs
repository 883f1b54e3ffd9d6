// Starts the stand-in Azure AD sign-in service: AzureAdService.exe [address] [client id] [account name] [account id]
using System;

namespace AzureAdService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://localhost:8087";
            string clientId = args.Length > 1 ? args[1] : "cydedor-board";
            string account = args.Length > 2 ? args[2] : "sam@contoso.example";
            string accountId = args.Length > 3 ? args[3] : "11111111-2222-3333-4444-555555555555";
            using (SignInServer server = new SignInServer(address, clientId, account, accountId))
            {
                server.Start();
                Console.WriteLine("Azure AD sign-in service on {0} for {1} ({2}); Enter stops it.", server.Address, account, accountId);
                if (Console.ReadLine() == null)
                {
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                }
            }
        }
    }
}
