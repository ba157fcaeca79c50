namespace Common
{
    public static class PyCode
    {
        public static string[] codes = new string[] { "a     :啊" };
    }
}
