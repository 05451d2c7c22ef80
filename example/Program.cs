/*
 * Opens the store named by the first argument, loads it, writes and then reads back each NAME
 * VALUE pair, and prints every result before flushing and printing the whole store.
 */
using System;

namespace YAXBPC
{
    class Program
    {
        // example FILE [NAME VALUE]...
        static void Main(string[] args)
        {
            Database db = new Database(args[0]);
            Console.WriteLine("Load: " + db.Load());
            // A trailing name with no value is skipped, since the loop needs both a and a+1 in
            // range.
            for (int a = 1; a + 1 < args.Length; a += 2)
                Console.WriteLine("Write " + args[a] + ": " + db.Write(args[a], args[a + 1]));
            for (int a = 1; a + 1 < args.Length; a += 2)
                Console.WriteLine("Read " + args[a] + ": " + db.Read(args[a]));
            Console.WriteLine("Flush: " + (db.Flush() ?? "null"));
            Console.Write(db);
        }
    }
}
