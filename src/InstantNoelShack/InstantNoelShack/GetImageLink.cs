namespace InstantNoelShack
{
    /// <summary>
    /// Transforme le lien de la page NoelShack en lien direct vers l'image.
    /// </summary>
    public class GetImageLink
    {
        // http://www.noelshack.com/<année>-<semaine>-<nom> devient http://image.noelshack.com/fichiers/<année>/<semaine>/<nom>
        public string getLink(string link)
        {
            // Limit 3 keeps any later dashes in the name; with fewer than two dashes, morceaux[2]
            // throws IndexOutOfRangeException.
            string[] morceaux = link.Substring(link.LastIndexOf('/') + 1).Split(new char[] { '-' }, 3);
            return "http://image.noelshack.com/fichiers/" + morceaux[0] + "/" + morceaux[1] + "/" + morceaux[2];
        }
    }
}
