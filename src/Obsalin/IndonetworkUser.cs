/*
 * Nested shape for user data: a data object holding name and phone strings.
 */
namespace Obsalin
{
    public class IndonetworkUser
    {
        public IndonetworkUserData data { get; set; }
    }

    public class IndonetworkUserData
    {
        public string name { get; set; }

        public string phone { get; set; }
    }
}
