/*
 * Checks connectivity two ways at once. An Android network-info request sets esteInternetWIFI from
 * the reported IP address, and a ping sets esteInternetCartela if it completes within three
 * seconds. VerificaConexiuneInternet starts both, and the results arrive asynchronously, so the
 * flags are meaningful only after the callback and the coroutine have finished.
 */
using UnityEngine;
using System.Collections;
using AlvoLia;

public class VerificareConexiuneInternet : MonoBehaviour
{
	
	public bool esteInternetWIFI;
	public bool esteInternetCartela;
	public string adresaPing = "8.8.8.8";
	
	
	public void VerificaConexiuneInternet ()
	{
		#region VerificareInternetWIFI
		SA_Singleton<AndroidNativeUtility>.Instance.LoadNetworkInfo();
		AndroidNativeUtility.ActionNetworkInfoLoaded += IncarcaDateConexiune;
        #endregion
        
        StartCoroutine(VerificaInternetCartela());      
	}
	
	private void IncarcaDateConexiune (AN_NetworkInfo info)
	{
		string res = string.Empty;
		res += "IpAddress: " + info.IpAddress + " \n";
		res += "SubnetMask: " + info.SubnetMask + " \n";
		res += "MacAddress: " + info.MacAddress + " \n";		
		res += "SSID: " + info.SSID + " \n";
		res += "BSSID: " + info.BSSID + " \n";
		res += "LinkSpeed: " + info.LinkSpeed + " \n";
		res += "NetworkId: " + info.NetworkId + " \n";
		
		
		if (info.IpAddress == "0.0.0.0") {
			
			esteInternetWIFI = false;
			Debug.Log("<<<LIPSA INTERNET!");
		} else {
			
			esteInternetWIFI = true;
			Debug.Log("<<<ESTE INTERNET!");
		}
		// Unsubscribing means each check handles a single result and repeated checks don't pile up
		// handlers.
		AndroidNativeUtility.ActionNetworkInfoLoaded -= IncarcaDateConexiune;

				
	}
    #region Verificare Internet Cartela
    IEnumerator VerificaInternetCartela ()
    {
        Ping pingMasterServer = new Ping (adresaPing);
        float startTime = Time.unscaledTime;
        // The 3-second limit uses unscaled time, so it still expires when timeScale is 0.
        while (!pingMasterServer.isDone && Time.unscaledTime < startTime + 3) {
            yield return StartCoroutine (CoroutineIgnoraTimp.AsteaptaTimpReal (0.1f));
        }
		
        // Only completion decides the result; the ping time itself is not examined.
        if (pingMasterServer.isDone) {
            esteInternetCartela = true;
            Debug.Log ("<<<ESTE INTERNET!");
        } else {
            esteInternetCartela = false;
            Debug.Log ("<<<LIPSA INTERNET!");
        }
    }
    #endregion
}
