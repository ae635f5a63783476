// Stand-in for the Helpshift support SDK for Unity (Helpshift.HelpshiftSdk): calls are taken and do nothing more.
namespace Helpshift
{
    public class HelpshiftInboxMessage
    {
    }

    public class HelpshiftSdk
    {
        static HelpshiftSdk instance;

        public static HelpshiftSdk getInstance()
        {
            if (instance == null)
            {
                instance = new HelpshiftSdk();
            }
            return instance;
        }

        public void install()
        {
        }

        public void login(string identifier, string name, string email)
        {
        }

        public void logout()
        {
        }

        public void showFAQs()
        {
        }

        public void showConversation()
        {
        }
    }
}
