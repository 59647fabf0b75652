using System;

namespace MyPhotoIndex.Utilities
{
    /// <summary>
    /// Writes the program's errors and notes to the standard error stream, one line each with the
    /// time.
    /// </summary>
    public static class Logger
    {
        public static void Log(string message)
        {
            Console.Error.WriteLine("{0:u} {1}", DateTime.Now, message);
        }

        public static void Log(Exception exception)
        {
            Log(exception.ToString());
        }

        public static void Log(string message, Exception exception)
        {
            Log(message + ": " + exception);
        }
    }
}
