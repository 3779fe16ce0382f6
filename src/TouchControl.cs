using UnityEngine;

/// <summary>
/// Reads the on-screen buttons (Bt-Left, Bt-Righ, Bt-Up, Bt-Down, Bt-Fire) for AvionBehaviour:
/// the flags of TouchLogic (touches) and MouseButton (mouse) on each of them.
/// </summary>
public class TouchControl : MonoBehaviour {

	public GameObject[] botoes;
	public float forwardSpeed;
	public float virar;
	public float acel;
	public bool tiro;

	void Update () {
		bool esq = false, dir = false, cima = false, baixo = false;
		tiro = false;
		foreach (GameObject bt in botoes) {
			TouchLogic toque = bt.GetComponent<TouchLogic>();
			MouseButton mouse = bt.GetComponent<MouseButton>();
			esq |= toque.bt_L || mouse.bt_L;
			dir |= toque.bt_R || mouse.bt_R;
			cima |= toque.bt_U || mouse.bt_U;
			baixo |= toque.bt_D || mouse.bt_D;
			tiro |= toque.bt_F || mouse.bt_F;
		}
		// Right minus left, up minus down.
		virar = (dir ? 1 : 0) - (esq ? 1 : 0);
		acel = (cima ? 1 : 0) - (baixo ? 1 : 0);

		// With the touch buttons AvionBehaviour moves the plane sideways by mov but never sets it.
		AvionBehaviour avion = GetComponent<AvionBehaviour>();
		if (avion.tabTouch && !avion.tabAceel) {
			avion.mov = virar * forwardSpeed;
		}
	}
}
