/*
 * Callback that receives a chat command as a string array.
 */
namespace torvivex.Views.Chat
{
    public delegate void ChatCommandDelegate(string[] ChatCommand);
}
