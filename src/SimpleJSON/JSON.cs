/*
 * Exposes a static JSON.Parse that hands the string straight to JSONNode.Parse.
 */
namespace SimpleJSON
{
    public static class JSON
    {
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
    }
}
