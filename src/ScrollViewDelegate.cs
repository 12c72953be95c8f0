/*
 * Updates the character store's price label whenever dragging of the enclosing scroll view
 * finishes. On enable it finds the parent UIScrollView and adds a handler. The handler reads which
 * child UICenterOnChild has centered, marks that character as highlighted in DataManager, and
 * shows either the store price or a Select/Selected text.
 */
using UnityEngine;

public class ScrollViewDelegate : MonoBehaviour {
	
	private UIScrollView scrollView;

	public UILabel price;

	private UIScrollView.OnDragNotification dragFinished;
	
	void OnEnable ()
	{
		scrollView = NGUITools.FindInParents<UIScrollView> (gameObject);
		// The handler is kept in a field so OnDisable can remove the same delegate it added.
		dragFinished = delegate() {
			
			// Check where UICenterOnChild has centered.
			string name = GetComponent<UICenterOnChild> ().centeredObject.gameObject.name;
			int selectedCharacter = DataManager.instance.getSelectedCharacter ();


			// "2" is checked before "1", so a name containing both counts as character 2; any name
			// with neither is character 0.
			if (name.Contains ("2")) {
				DataManager.instance.SetHighLightedCharacter (2);
				// A cost of -1 means no price is shown; the label instead says Selected or Select,
				// depending on whether the character is the one already selected.
				if (DataManager.instance.getCharacterCost (2) == -1) {
					if (selectedCharacter == 2) {
						price.text = PopupTexts.instance.Store_Selected ();
					} else {
						price.text = PopupTexts.instance.Store_Select ();
					}
				} else {
					price.text = StoreData.instance.customizationData [2].getPrice ().ToString ();			
				}
			} else if (name.Contains ("1")) {
				DataManager.instance.SetHighLightedCharacter (1);
				if (DataManager.instance.getCharacterCost (1) == -1) {
					if (selectedCharacter == 1) {
						price.text = PopupTexts.instance.Store_Selected ();
					} else {
						price.text = PopupTexts.instance.Store_Select ();
					}
				} else {
					price.text = StoreData.instance.customizationData [1].getPrice ().ToString ();				
				}
			} else {				
				// Character 0 never shows a price; it only offers Select or Selected.
				DataManager.instance.SetHighLightedCharacter (0);
				if (selectedCharacter == 0) {
					price.text = PopupTexts.instance.Store_Selected ();
				} else {
					price.text = PopupTexts.instance.Store_Select ();
				}
			}
		};
		scrollView.onDragFinished += dragFinished;
	}

	// The handler added on enable is removed on disable, so enables do not stack handlers.
	void OnDisable ()
	{
		scrollView.onDragFinished -= dragFinished;
	}
}
