// Stand-in for the Helpshift support SDK for Unity (Helpshift.HelpshiftSdk): calls are taken; the support screens that
// the game asks for (FAQs, conversation) are recorded in Shown and told on the console, as nothing is drawn.
using System.Collections.Generic;

namespace Helpshift
{
    public class HelpshiftInboxMessage
    {
    }

    public class HelpshiftSdk
    {
        static HelpshiftSdk instance;

        /// <summary>The support screens asked for, in order: "FAQs" or "Conversation".</summary>
        public static readonly List<string> Shown = new List<string>();

        static void Show(string screen)
        {
            Shown.Add(screen);
            UnityEngine.Debug.Log("[Helpshift] shows " + screen);
        }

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
            Show("FAQs");
        }

        public void showConversation()
        {
            Show("Conversation");
        }
    }
}
