/*
 * Keeps one flag per message text, so callers can record an answer once and read it back later.
 */
using System.Collections.Generic;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    public class MessagesManager
    {
        private Dictionary<string, bool> Messages = new Dictionary<string, bool>();

        public bool Exist(string message)
        {
            return Messages.ContainsKey(message);
        }

        public void Add(string message, bool value)
        {
            // Adding a message that is already stored throws, so callers check Exist first.
            Messages.Add(message, value);
        }

        public bool Get(string message)
        {
            bool status;
            // An unknown message leaves status at its default, so Get returns false.
            Messages.TryGetValue(message, out status);
            return status;
        }
    }

}
