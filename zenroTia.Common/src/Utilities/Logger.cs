/*
 * Static wrapper that routes messages to one log4net logger named "eGlogApp"; level filtering and
 * output targets come from log4net's own configuration. The bool overloads also echo the message
 * to the console when asked.
 */
using System;
using log4net;


namespace zenroTia.Common.Utilities
{
    public static class  Logger
    {
        private static readonly ILog logger = LogManager.GetLogger("eGlogApp");

        public static void Error(object message)
        {
            logger.Error(message);
        }

        public static void Error(object message, Exception exception)
        {
            logger.Error(message, exception);
        }

        public static void Error(object message, bool isEnableCmdOutput)
        {
            logger.Error(message);
            if (isEnableCmdOutput)
                Console.WriteLine(message);
        }

        public static void Debug(object message)
        {
            // IsDebugEnabled is checked first, so a disabled debug level skips the call entirely.
            if (logger.IsDebugEnabled)
                logger.Debug(message);
        }

        public static void Debug(object message, Exception exception)
        {
            if (logger.IsDebugEnabled)
                logger.Debug(message, exception);
        }

        public static void Debug(object message, bool isEnableCmdOutput)
        {
            if (logger.IsDebugEnabled)
                logger.Debug(message);
            // The console echo does not depend on the debug level, so it prints even when debug
            // logging is off.
            if (isEnableCmdOutput)
                Console.WriteLine(message);
        }

        public static void Info(object message)
        {
            logger.Info(message);
        }

        public static void Info(object message, Exception exception)
        {
            logger.Info(message, exception);
        }

        public static void Info(object message, bool isEnableCmdOutput)
        {
            logger.Info(message);
            if (isEnableCmdOutput)
                Console.WriteLine(message);
        }

        public static void Warning(object message)
        {
            logger.Warn(message);
        }

        public static void Warning(object message, Exception exception)
        {
            logger.Warn(message, exception);
        }

        public static void Warning(object message, bool isEnableCmdOutput)
        {
            logger.Warn(message);
            if (isEnableCmdOutput)
                Console.WriteLine(message);
        }

        public static void EndLogging()
        {
            try
            {
                // Shutdown flushes and closes log4net's appenders, so call it once logging is
                // finished.
                LogManager.Shutdown();
            }
            catch (Exception e)
            {
                // A shutdown failure is logged at debug level and not rethrown to the caller.
                logger.Debug(e);
            }
        }
    }
}
