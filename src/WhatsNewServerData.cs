/*
 * The "what's new" notice from the server; nothing here fetches one.
 */
[System.Serializable]
public class WhatsNewServerData
{
}
