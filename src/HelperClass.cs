/*
 * Builds a portal shop URL that carries the user's name and password, then requests it over HTTP
 * to see whether the server redirected away from it. The string that kodierung returns is what
 * checkLogin expects as input. Both methods are static and share no state.
 */
using System;
using System.Text;
using System.Net;

namespace eu.oblavia.apps.lorlabex
{
    public class HelperClass
    {
        public static string kodierung(string name, string pass, string portal)
        {

            // Benutzername und Passwort wurden eingegeben
            string nameB64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(name));
            string passB64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(pass));
            // Each part is the Base64 of its UTF-8 bytes, and a bar joins the two; for name "ab"
            // and password "c" the uid is "YWI=|Yw==".
            string uid = nameB64 + "|" + passB64;

            // wenn passt wird URL zusammengebaut
            string url = "";

            if (portal == "lorlabex.com")
            {
                url = "http://www.portal-com.example/shop/index.html?uid=" + uid + "&app=true";
            }
            else if (portal == "lorlabex.de")
            {
                url = "http://www.portal-de.example/shop/index.html?uid=" + uid + "&app=true";
            }
            else if (portal == "lorlabex.at")
            {
                url = "http://www.portal-at.example/shop/index.html?uid=" + uid + "&app=true";
            }
            else if (portal == "elrenix.fr")
            {
                url = "http://www.portal-fr.example/shop/index.html?uid=" + uid + "&app=true";
            }
            else if (portal == "sysavik.it")
            {
                url = "http://www.portal-it.example/shop/index.html?uid=" + uid + "&app=true";
            }

            // Any portal string other than the five matched above yields an empty string.
            return url;
        }

        public static bool checkLogin(string url)
        {
            string ergebnis = "";

            var target = url;
            var request = WebRequest.Create(target);
            request.Method = "GET";

            // GetResponse follows redirects, so ResponseUri is the address finally served; a
            // failing request throws out of this method.
            using (WebResponse response = request.GetResponse())
            {
                ergebnis = response.ResponseUri.ToString();
                target = System.Uri.UnescapeDataString(target);
            }

            // wenn Ergebnis gleich geht es weiter, wenn nicht, dann mit falschen Zugangsdaten oder Datenloeschung
            if (ergebnis == target)
            {
                // Returns false when the final address equals the requested one after unescaping,
                // meaning no redirect took place; any other final address returns true.
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
