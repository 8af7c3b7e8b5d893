/*
 * Posts one local file as multipart/form-data and returns the reply body as a string. The body is
 * three byte arrays written in order (the part header, the raw file and the closing delimiter),
 * and their summed length is declared before any of it is sent.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace InstantNoelShack
{
    /// <summary>
    /// Envoi d'un fichier en multipart/form-data.
    /// </summary>
    public class UploadFileExClass
    {
        public string UploadFileEx(string uploadFile, string url, string fileFormName, string contentType, NameValueCollection queryString, CookieContainer cookies)
        {
            // Les paires de queryString s'ajoutent à la requête de l'url
            string requeteUrl = url;
            foreach (string cle in queryString.Keys)
            {
                requeteUrl += (requeteUrl == url ? "?" : "&") + Uri.EscapeDataString(cle) + "=" + Uri.EscapeDataString(queryString[cle]);
            }

            // Writing the ticks in hex keeps the boundary to ASCII characters.
            string limite = "----------" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest requete = (HttpWebRequest)WebRequest.Create(requeteUrl);
            requete.CookieContainer = cookies;
            requete.ContentType = "multipart/form-data; boundary=" + limite;
            requete.Method = "POST";

            byte[] entete = Encoding.UTF8.GetBytes("--" + limite + "\r\nContent-Disposition: form-data; name=\"" + fileFormName
                + "\"; filename=\"" + Path.GetFileName(uploadFile) + "\"\r\nContent-Type: " + contentType + "\r\n\r\n");
            byte[] fichier = File.ReadAllBytes(uploadFile);
            byte[] fin = Encoding.ASCII.GetBytes("\r\n--" + limite + "--\r\n");
            // This must equal the bytes written below exactly and be set before the request stream
            // is opened.
            requete.ContentLength = entete.Length + fichier.Length + fin.Length;

            using (Stream flux = requete.GetRequestStream())
            {
                flux.Write(entete, 0, entete.Length);
                flux.Write(fichier, 0, fichier.Length);
                flux.Write(fin, 0, fin.Length);
            }

            using (WebResponse reponse = requete.GetResponse())
            using (StreamReader lecteur = new StreamReader(reponse.GetResponseStream()))
            {
                return lecteur.ReadToEnd();
            }
        }
    }
}
