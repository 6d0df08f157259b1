namespace TorvivexPhone
{
    static class Program
    {
        static void Main(string[] args)
        {
            Phone.Start();
        }
    }
}
