using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class PlayerBehaviour : NetworkBehaviour {
	//Encolar Paleta en la Escena
	public GameObject bat;

	void Start () {
	}

	public override void OnStartLocalPlayer() {
		if (Network.isServer) {
			//CASO ESPECIAL: SI SOY EL SERVIDOR LA PALETA ES AZUL
			bat = GameObject.Find("bat");
			bat.GetComponent<SpriteRenderer>().color = Color.blue;
		}
	}

	void Update () {
	}

	void UNetVersion () {
	} 

	/// <summary>
	/// Returning false reports no change, so nothing is sent; OnDeserialize must read exactly what
	/// this writes.
	/// </summary>
	public override bool OnSerialize (NetworkWriter writer, bool forceAll)
	{
		return false;
	}

	public override void OnDeserialize(NetworkReader reader, bool initialState)
	{ 
	}
} 
