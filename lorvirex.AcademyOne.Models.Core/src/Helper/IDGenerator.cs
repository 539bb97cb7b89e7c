namespace lorvirex.AcademyOne.Models.Core
{
    /// <summary>
    /// Creates keys on the client, without a round trip to the database.
    /// </summary>
    public static class IDGenerator
    {
        private static readonly DateTime Epoch = new(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static int lastShallowId;
        private static long lastCombTicks;

        /// <summary>
        /// An int key that rises with time: the seconds since 2020, or one more than the last key
        /// given out by this process when that is higher.
        /// </summary>
        public static int GenerateNextShallowID()
        {
            var seconds = (int)((DateTime.UtcNow - Epoch).Ticks / TimeSpan.TicksPerSecond);
            int last, next;
            do
            {
                last = Volatile.Read(ref lastShallowId);
                next = Math.Max(last + 1, seconds);
            }
            while (Interlocked.CompareExchange(ref lastShallowId, next, last) != last);
            return next;
        }

        /// <summary>
        /// A sequential ("comb") Guid: ten random bytes followed by six bytes of time, which SQL
        /// Server compares first, so new keys sort after older ones.
        /// </summary>
        public static Guid GenerateComb()
        {
            var bytes = Guid.NewGuid().ToByteArray();
            long ticks, last;
            do
            {
                last = Interlocked.Read(ref lastCombTicks);
                ticks = Math.Max(last + 1, (DateTime.UtcNow - Epoch).Ticks / TimeSpan.TicksPerMillisecond);
            }
            while (Interlocked.CompareExchange(ref lastCombTicks, ticks, last) != last);

            for (var i = 0; i < 6; i++)
            {
                bytes[15 - i] = (byte)(ticks >> (8 * i));
            }
            return new Guid(bytes);
        }
    }
}
