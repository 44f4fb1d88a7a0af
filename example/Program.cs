using System;

namespace Example
{
    /// <summary>
    /// dotnet run --project example [-- SCENE]: starts the game at Loading, or at SCENE, and reads
    /// one command a line until the end of its input.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Host.Start(args.Length > 0 ? args[0] : "Loading");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    Console.Write(Host.Run(line));
                }
                catch (Exception exception)
                {
                    Console.WriteLine("Exception: " + exception);
                }
            }
        }
    }
}
