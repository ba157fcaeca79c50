namespace Common
{
    public static class PyHash
    {
        public static short[][] hashes = new short[][] { new short[] { 0 } };
    }
}
