/*
 * Fetches sponsor data when the scene starts, stores the organizer link and then shows the sponsor
 * object. The button later opens that link only if it is a web address.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityHTTP;

public class Sponsors : MonoBehaviour
{
    public string url_btn;
    public GameObject sponsor;



    public string url = "http://203.0.113.10/v1/";

    // Start is called before the first frame update
    void Start()
    {
        LoadSponsor();
    }

    public void BtnSponsor()
    {
        if (IsWebLink(url_btn))
            Application.OpenURL(url_btn);
    }

    private static bool IsWebLink(string link)
    {
        System.Uri uri;
        // Accepts only absolute URIs with an http or https scheme; relative paths, other schemes
        // and unparseable text all return false.
        return System.Uri.TryCreate(link, System.UriKind.Absolute, out uri)
            && (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
    }

    public void BtnDirect()
    {
        Application.OpenURL("https://www.instagram.com/sample_organizer/");
    }

    public void LoadSponsor()
    {
        Request sponsorRequest = new Request("get", url+ "raffle/");

        sponsorRequest.Send((request) =>
        {
            
            bool decodeSuccess = false;
            Hashtable decoded = (Hashtable)JSON.JsonDecode(request.response.Text, ref decodeSuccess);
            // If the reply does not decode as JSON, nothing changes and the sponsor object stays
            // in its current state.
            if (decodeSuccess)
            {
                Debug.Log((string)decoded["url_organizer"]);
                // Appends rather than assigns, so any prefix set in the inspector stays in front
                // of the received link.
                url_btn += (string)decoded["url_organizer"];
                sponsor.SetActive(true);
            }
                
        });
    }

    
}
