/*
 * Runs the player's side of NPC conversations and shops. DialogueForNPC sets NPC when the player
 * comes within 2 units, and pressing Z copies that NPC's dialogue lines, option numbers, shop
 * lists and price modifier into this component. The Option1 to Option6 buttons then compare their
 * own number against questOp, sellItemOp, buyItemsOp and shipOption to advance a quest, open a
 * store box or move the player to portLocation. Store buttons first record a 1-based selection,
 * then BuyItem or SellItem act on it, while BuyItem1 to BuyItem3 buy general-store items priced by
 * GetValue.
 */
using UnityEngine;
using UnityEngine.UI;

//Controls dialogue
public class DialogueScriptOperator : MonoBehaviour {

	/// <summary>
	/// Last measured distance to NPC, refreshed only while NPC is set. After NPC is cleared it
	/// keeps its old value above 2, so the close-down block in Update repeats every frame until a
	/// new NPC is assigned. It starts at 0, so nothing is closed before the first conversation.
	/// </summary>
	private float dist;
	/// <summary>
	/// Labels for the six player choices and the NPC's reply, filled in when Z is pressed.
	/// </summary>
	public GameObject playerOption1text;
	public GameObject playerOption2text;
	public GameObject playerOption3text;
	public GameObject playerOption4text;
	public GameObject playerOption5text;
	public GameObject playerOption6text;
	public GameObject NPCtext;
	public GameObject NPC;
	public GameObject dialogueBox;
	public GameObject sellBox;
	public GameObject buyBox;

	/// <summary>
	/// Copied from the current NPC on Z. Each option field holds the number of the dialogue button
	/// that triggers it, so a value outside 1 to 6 means no button reacts.
	/// </summary>
	private int questOp;
	private int questID;
	/// <summary>
	/// Scratch pair shared by BuyItem1 to BuyItem3 and GetValue: the caller sets id, GetValue
	/// writes value, and the caller resets id afterwards.
	/// </summary>
	private int id;
	private int value;
	private int sellItemOp;
	private int buyItemsOp;
	private int item1;
	private int item2;
	private int item3;
	/// <summary>
	/// After Z these refer to the same array objects as the NPC's fields, so changes made through
	/// them also show on the NPC.
	/// </summary>
	public string[] itemsName;
	public int[] itemsEnch;
	public int[] itemsEnchPt;
	public int[] itemsValue;
	public int[] items;
	public float valueMod;
	/// <summary>
	/// Snapshot of InventoryScript's five general slots and of its gold, taken just before a
	/// general-store purchase.
	/// </summary>
	private int one;
	private int two;
	private int three;
	private int four;
	private int five;
	private int g;
	private int shipOption;
	public Vector3 portLocation;
	/// <summary>
	/// 1-based list position set by the sOne to sTwenty buttons; 0 means nothing is chosen. BuyItem
	/// and SellItem subtract one before indexing and reset it to 0 when done.
	/// </summary>
	public int selection;

	public GameObject valueModText;

	void Start () {
		
	}

	void Update () {

		//Checks for distance between you and NPC you are talking to 
		if (NPC != null) {
			dist = Vector3.Distance(NPC.transform.position, transform.position);
		}


		//Turns off dialogue/sell boxes if you walk away
		if (dist > 2f) {
			// With NPC cleared, neither the Z key nor the option buttons can act until
			// DialogueForNPC assigns an NPC again.
			NPC = null;
			dialogueBox.SetActive (false);
			sellBox.SetActive (false);
			buyBox.SetActive (false);
			valueModText.SetActive (false);
		}

		//If in range and z is pressed, turn on dialogue
		if (Input.GetKeyDown (KeyCode.Z) && NPC != null) {
			// Needs at least six entries in the NPC's playerDialogue. npcDialogue[0] is the
			// greeting shown here, and every quest, shop and travel setting is copied so later
			// button presses use these values.
			dialogueBox.SetActive (true);
			playerOption1text.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().playerDialogue[0];
			playerOption2text.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().playerDialogue[1];
			playerOption3text.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().playerDialogue[2];
			playerOption4text.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().playerDialogue[3];
			playerOption5text.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().playerDialogue[4];
			playerOption6text.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().playerDialogue[5];
			NPCtext.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().npcDialogue[0];
			questOp = NPC.GetComponent<DialogueForNPC> ().questOp;
			questID = NPC.GetComponent<DialogueForNPC> ().questID;
			sellItemOp = NPC.GetComponent<DialogueForNPC> ().sellItemOp;
			buyItemsOp = NPC.GetComponent<DialogueForNPC> ().buyGeneralItemsOp;
			item1 = NPC.GetComponent<DialogueForNPC> ().item1;
			item2 = NPC.GetComponent<DialogueForNPC> ().item2;
			item3 = NPC.GetComponent<DialogueForNPC> ().item3;
			items = NPC.GetComponent<DialogueForNPC> ().items;
			itemsName = NPC.GetComponent<DialogueForNPC> ().itemsName;
			itemsEnch = NPC.GetComponent<DialogueForNPC> ().itemsEnch;
			itemsEnchPt = NPC.GetComponent<DialogueForNPC> ().itemsEnchPt;
			itemsValue = NPC.GetComponent<DialogueForNPC> ().itemsValue;
			valueMod = NPC.GetComponent<DialogueForNPC> ().valueMod;
			shipOption = NPC.GetComponent<DialogueForNPC> ().shipOption;
			portLocation = NPC.GetComponent<DialogueForNPC> ().portLocation;
		}

		//Turns off box if you pause
		if (Time.timeScale == 0f) {
			// A timeScale of 0 is treated as paused. Only the dialogue box and the modifier text
			// are hidden; the sell and buy boxes stay as they are.
			dialogueBox.SetActive (false);
			valueModText.SetActive (false);
		}

		//Controls the text value mod 
		valueModText.GetComponent<Text> ().text = "Value Modifier: " + valueMod + "%";
	}

	//Player dialogue options
	public void Option1 () {
		// Handler for the first player choice. It shows npcDialogue[1], since index 0 is the
		// greeting, then runs every action whose option number is 1. Several actions can fire from
		// one press if an NPC shares a number between them.
		NPCtext.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().npcDialogue[1];
		if (questOp == 1) {
			GetQuest ();
		}
		if (sellItemOp == 1) {
			sellBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (buyItemsOp == 1) {
			buyBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (shipOption == 1) {
			// Teleports by setting this object's position directly to the NPC's portLocation.
			gameObject.transform.position = portLocation;
		}
	}

	public void Option2 () {
		// Same pattern as Option1, matched against 2 and showing npcDialogue[2].
		NPCtext.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().npcDialogue[2];
		if (questOp == 2) {
			GetQuest ();
		}
		if (sellItemOp == 2) {
			sellBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (buyItemsOp == 2) {
			buyBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (shipOption == 2) {
			gameObject.transform.position = portLocation;
		}
	}

	public void Option3 () {
		// Same pattern, matched against 3.
		NPCtext.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().npcDialogue[3];
		if (questOp == 3) {
			GetQuest ();
		}
		if (sellItemOp == 3) {
			sellBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (buyItemsOp == 3) {
			buyBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (shipOption == 3) {
			gameObject.transform.position = portLocation;
		}
	}

	public void Option4 () {
		// Same pattern, matched against 4.
		NPCtext.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().npcDialogue[4];
		if (questOp == 4) {
			GetQuest ();
		}
		if (sellItemOp == 4) {
			sellBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (buyItemsOp == 4) {
			buyBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (shipOption == 4) {
			gameObject.transform.position = portLocation;
		}
	}

	public void Option5 () {
		// Same pattern, matched against 5.
		NPCtext.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().npcDialogue[5];
		if (questOp == 5) {
			GetQuest ();
		}
		if (sellItemOp == 5) {
			sellBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (buyItemsOp == 5) {
			buyBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (shipOption == 5) {
			gameObject.transform.position = portLocation;
		}
	}

	public void Option6 () {
		// Reads npcDialogue[6], so an NPC whose dialogue reaches this button needs seven NPC
		// lines, one more than the six player lines.
		NPCtext.GetComponent<Text> ().text = NPC.GetComponent<DialogueForNPC> ().npcDialogue[6];
		if (questOp == 6) {
			GetQuest ();
		}
		if (sellItemOp == 6) {
			sellBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (buyItemsOp == 6) {
			buyBox.SetActive (true);
			valueModText.SetActive (true);
		}
		if (shipOption == 6) {
			gameObject.transform.position = portLocation;
		}
	}

	//Gets quests 
	public void GetQuest () {
		// Advances the QuestOperator progress counter chosen by questID, but only from the stages
		// listed. Any other stage, such as quest 1 at stage 1, is left unchanged by this method.
		// questProg is a local copy read once, so one call moves at most one step. For example,
		// quest 1 at stage 2 becomes 3, not 4, and the separate if statements in quests 5 and 6
		// cannot chain.
		int questProg = 0;
		if (questID == 1) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest1progress;
			if (questProg == 0) {
				gameObject.GetComponent<QuestOperator> ().quest1progress = 1;
			} else if (questProg == 2) {
				gameObject.GetComponent<QuestOperator> ().quest1progress = 3;
			} else if (questProg == 3) {
				gameObject.GetComponent<QuestOperator> ().quest1progress = 4;
			}
		}
		if (questID == 2) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest2progress;
			if (questProg == 0) {
				gameObject.GetComponent<QuestOperator> ().quest2progress = 1;
			} else if (questProg == 2) {
				gameObject.GetComponent<QuestOperator> ().quest2progress = 3;
			}
		}
		if (questID == 3) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest3progress;
			if (questProg == 0) {
				gameObject.GetComponent<QuestOperator> ().quest3progress = 1;
			} else if (questProg == 2) {
				gameObject.GetComponent<QuestOperator> ().quest3progress = 3;
			}
		}
		if (questID == 4) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest4progress;
			// Quest 4 reads OoLQuestTheTemple from the NPC before any stage check, so that
			// component is needed whenever questID is 4. At stage 2 the step happens only when
			// isScout is false.
			bool isScout = NPC.GetComponent<OoLQuestTheTemple> ().isScout;
			if (questProg == 1) {
				gameObject.GetComponent<QuestOperator> ().quest4progress = 2;
			} else if (questProg == 2) {
				if (isScout == false) {
					gameObject.GetComponent<QuestOperator> ().quest4progress = 3;
				}
			} else if (questProg == 4) {
				gameObject.GetComponent<QuestOperator> ().quest4progress = 5;
			} else if (questProg == 6) {
				gameObject.GetComponent<QuestOperator> ().quest4progress = 7;
			} else if (questProg == 8) {
				gameObject.GetComponent<QuestOperator> ().quest4progress = 9;
			}
		}
		if (questID == 5) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest5progress;
			if (questProg == 0) {
				gameObject.GetComponent<QuestOperator> ().quest5progress = 1;
			}
			if (questProg == 2) {
				gameObject.GetComponent<QuestOperator> ().quest5progress = 3;
			}
		}
		if (questID == 6) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest6progress;
			if (questProg == 0) {
				gameObject.GetComponent<QuestOperator> ().quest6progress = 1;
			}
			if (questProg == 2) {
				gameObject.GetComponent<QuestOperator> ().quest6progress = 3;
			}
		}
		if (questID == 7) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest7progress;
			if (questProg == 0) {
				gameObject.GetComponent<QuestOperator> ().quest7progress = 1;
			}
		}
		if (questID == 8) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest8progress;
			// Quest 8 needs StubNecroArmor on the NPC. Stage 0 becomes 1 from any call, and stage
			// 1 becomes 2 only when isWanderer is true.
			bool isW = NPC.GetComponent<StubNecroArmor> ().isWanderer;
			if (questProg == 0) {
				gameObject.GetComponent<QuestOperator> ().quest8progress = 1;
			}
			if (questProg == 1) {
				if (isW == true) {
					gameObject.GetComponent<QuestOperator> ().quest8progress = 2;
				}
			}
		}
		if (questID == 9) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest9progress;
			if (questProg == 0) {
				gameObject.GetComponent<QuestOperator> ().quest9progress = 1;
			} else if (questProg == 1) {
				// Read only at stage 1; the check flag decides whether quest 9 reaches stage 2.
				bool check = NPC.GetComponent<QuestAlchemyFetchQuest> ().check;
				if (check == true) {
					gameObject.GetComponent<QuestOperator> ().quest9progress = 2;
				}
			}
		}
		if (questID == 10) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest10progress;
			// Quest 10 costs 10 gold to start. With 9 gold nothing changes; with 15 gold progress
			// becomes 1 and 5 gold remain.
			int gold = gameObject.GetComponent<InventoryScript> ().gold;
			if (questProg == 0 && gold >= 10) {
				gameObject.GetComponent<QuestOperator> ().quest10progress = 1;
				gameObject.GetComponent<InventoryScript> ().gold -= 10;
			}
		}
		if (questID == 11) {
			questProg = gameObject.GetComponent<QuestOperator> ().quest11progress;
			if (questProg == 0) {
				gameObject.GetComponent<QuestOperator> ().quest11progress = 1;
			}
		}
	}

	//Gets selection for sell/buy list
	public void sOne () {
		// Slot n stored here becomes array index n-1 in BuyItem and SellItem.
		selection = 1;
	}

	public void sTwo () {
		selection = 2;
	}

	public void sThree () {
		selection = 3;
	}

	public void sFour () {
		selection = 4;
	}

	public void sFive () {
		selection = 5;
	}

	public void sSix () {
		selection = 6;
	}

	public void sSeven () {
		selection = 7;
	}

	public void sEight () {
		selection = 8;
	}

	public void sNine () {
		selection = 9;
	}

	public void sTen () {
		selection = 10;
	}

	public void sEleven () {
		selection = 11;
	}

	public void sTwelve () {
		selection = 12;
	}

	public void sThirteen () {
		selection = 13;
	}

	public void sFourteen () {
		selection = 14;
	}

	public void sFifteen () {
		selection = 15;
	}

	public void sSixteen () {
		selection = 16;
	}

	public void sSeventeen () {
		selection = 17;
	}

	public void sEighteen () {
		selection = 18;
	}

	public void sNineteen () {
		selection = 19;
	}

	public void sTwenty () {
		selection = 20;
	}


	/// <summary>
	/// Buys the selected entry of the NPC's items list into the first empty one of twenty
	/// InventoryScript slots, at its value raised by valueMod percent. Does nothing while selection
	/// is 0.
	/// </summary>
	public void BuyItem () {
		//Controls buying items
		if (selection == 0) {
			return;
		}
			selection--;
			int item = items [selection];
			int itemValue = itemsValue [selection];
			string itemName = itemsName [selection];
			// valueMod is a percentage markup: value 40 with valueMod 25 gives 40 + round(10) =
			// 50, and a negative valueMod lowers the price. Mathf.RoundToInt rounds halves to
			// even, so value 10 at 25 percent adds round(2.5) = 2.
			int price = itemValue + Mathf.RoundToInt(itemValue * (valueMod / 100));
			g = gameObject.GetComponent<InventoryScript> ().gold;
			if (g >= price) {
				// A slot counts as empty when its item id is 0. Gold is taken only when such a
				// slot is found, so with all twenty filled nothing is bought and no gold is spent.
				for (int i = 0; i < 20; i++) {
					if (gameObject.GetComponent<InventoryScript> ().items [i] == 0) {
						gameObject.GetComponent<InventoryScript> ().items [i] = item;
					gameObject.GetComponent<InventoryScript> ().itemsName [i] = itemName;
					gameObject.GetComponent<InventoryScript> ().itemsEnch [i] = itemsEnch [selection];
					gameObject.GetComponent<InventoryScript> ().itemsEnchPt [i] = itemsEnchPt [selection];
					// Stores the unmarked value, not the price paid, and SellItem later works from
					// this number.
					gameObject.GetComponent<InventoryScript> ().itemsValue [i] = itemValue;
					gameObject.GetComponent<InventoryScript> ().gold -= price;

						break;
					}
				}
			}
		// Reset on every path past the guard, so each purchase needs a fresh selection click.
		selection = 0;

	}

	/// <summary>
	/// Sells the player's own inventory slot at selection minus one, not an NPC list entry.
	/// </summary>
	public void SellItem () {
		if (selection == 0) {
			return;
		}
		selection--;
			int v = gameObject.GetComponent<InventoryScript> ().itemsValue [selection];
		// Pays the stored value reduced by valueMod percent. For example, value 40 at 25 percent
		// pays 40 - 10 = 30, so an item bought for 50 loses 20 when sold back at the same
		// modifier. A slot holding value 0 pays nothing.
		gameObject.GetComponent<InventoryScript> ().gold += v - Mathf.RoundToInt(v * (valueMod / 100));
		gameObject.GetComponent<InventoryScript> ().items [selection] = 0;
		gameObject.GetComponent<InventoryScript> ().itemsValue [selection] = 0;
		gameObject.GetComponent<InventoryScript> ().itemsEnch [selection] = 0;
		gameObject.GetComponent<InventoryScript> ().itemsEnchPt [selection] = 0;
		// The emptied slot gets a single space as its name.
		gameObject.GetComponent<InventoryScript> ().itemsName [selection] = " ";
		selection = 0;
	}

	//Controls general buying items
	public void BuyItem1 () {
		// General-store purchase of the NPC's item1 id into the first of InventoryScript's fields
		// item1 to item5 that is 0. It uses GetValue's fixed price with no valueMod applied, and
		// with all five slots occupied nothing is bought or charged.
		id = item1;
		GetValue ();
		// GetValue has to run first because it is the only place value is set for the current id.
		g = gameObject.GetComponent<InventoryScript> ().gold;
		if (g >= value) {
			one = gameObject.GetComponent<InventoryScript> ().item1;
			two = gameObject.GetComponent<InventoryScript> ().item2;
			three = gameObject.GetComponent<InventoryScript> ().item3;
			four = gameObject.GetComponent<InventoryScript> ().item4;
			five = gameObject.GetComponent<InventoryScript> ().item5;
			if (one == 0) {
				gameObject.GetComponent<InventoryScript> ().item1 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (two == 0) {
				gameObject.GetComponent<InventoryScript> ().item2 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (three == 0) {
				gameObject.GetComponent<InventoryScript> ().item3 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (four == 0) {
				gameObject.GetComponent<InventoryScript> ().item4 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (five == 0) {
				gameObject.GetComponent<InventoryScript> ().item5 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			}
		}
		// Only id is cleared; value carries over into the next GetValue call.
		id = 0;
	}

	public void BuyItem2 () {
		// Same as BuyItem1, using the NPC's item2.
		id = item2;
		GetValue ();
		g = gameObject.GetComponent<InventoryScript> ().gold;
		if (g >= value) {
			one = gameObject.GetComponent<InventoryScript> ().item1;
			two = gameObject.GetComponent<InventoryScript> ().item2;
			three = gameObject.GetComponent<InventoryScript> ().item3;
			four = gameObject.GetComponent<InventoryScript> ().item4;
			five = gameObject.GetComponent<InventoryScript> ().item5;
			if (one == 0) {
				gameObject.GetComponent<InventoryScript> ().item1 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (two == 0) {
				gameObject.GetComponent<InventoryScript> ().item2 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (three == 0) {
				gameObject.GetComponent<InventoryScript> ().item3 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (four == 0) {
				gameObject.GetComponent<InventoryScript> ().item4 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (five == 0) {
				gameObject.GetComponent<InventoryScript> ().item5 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			}
		}
		id = 0;
	}

	public void BuyItem3 () {
		// Same as BuyItem1, using the NPC's item3.
		id = item3;
		GetValue ();
		g = gameObject.GetComponent<InventoryScript> ().gold;
		if (g >= value) {
			one = gameObject.GetComponent<InventoryScript> ().item1;
			two = gameObject.GetComponent<InventoryScript> ().item2;
			three = gameObject.GetComponent<InventoryScript> ().item3;
			four = gameObject.GetComponent<InventoryScript> ().item4;
			five = gameObject.GetComponent<InventoryScript> ().item5;
			if (one == 0) {
				gameObject.GetComponent<InventoryScript> ().item1 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (two == 0) {
				gameObject.GetComponent<InventoryScript> ().item2 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (three == 0) {
				gameObject.GetComponent<InventoryScript> ().item3 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (four == 0) {
				gameObject.GetComponent<InventoryScript> ().item4 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			} else if (five == 0) {
				gameObject.GetComponent<InventoryScript> ().item5 = id;
				gameObject.GetComponent<InventoryScript> ().gold -= value;
			}
		}
		id = 0;
	}

	//Gets values for the general store items
	public void GetValue () {
		// Maps a general-store item id to its fixed gold price; for example, id 10 costs 250 and
		// id -32 costs 70. The checks are independent ifs, so an id that matches none of them,
		// such as 0 or 23, leaves value at whatever the previous call set.
		if (id == 1) {
			value = 100;
		}
		if (id == 2) {
			value = 5;
		}
		if (id == 3 || id == 4 || id == 5) {
			value = 30;
		}
		if (id == 6) {
			value = 3;
		}
		if (id == 7) {
			value = 10;
		}
		if (id == 8) {
			value = 20;
		}
		if (id == 9) {
			value = 25;
		}
		if (id == 10) {
			value = 250;
		}
		if (id == 11) {
			value = 30;
		}
		if (id == 12) {
			value = 35;
		}
		if (id == 13) {
			value = 40;
		}
		if (id == 14) {
			value = 35;
		}
		if (id == 15) {
			value = 35;
		}
		if (id == 16) {
			value = 180;
		}
		if (id == 17) {
			value = 175;
		}
		if (id == 18) {
			value = 175;
		}
		if (id == 19) {
			value = 170;
		}
		if (id == 20) {
			value = 75;
		}
		if (id == 21) {
			value = 40;
		}
		if (id == 22) {
			value = 65;
		}
		if (id == -1) {
			value = 10;
		}
		if (id == -11) {
			value = 20;
		}
		if (id == -21) {
			value = 15;
		}
		if (id == -3) {
			value = 25;
		}
		if (id == -13) {
			value = 35;
		}
		if (id == -23) {
			value = 30;
		}
		if (id == -31) {
			value = 50;
		}
		if (id == -32) {
			value = 70;
		}
		if (id == -33) {
			value = 60;
		}
		if (id == -34) {
			value = 50;
		}

	}

	public void LeaveSellStore () {
		// Closes only the sell box and the modifier text, leaving the dialogue box in its current
		// state.
		sellBox.SetActive (false);
		valueModText.SetActive (false);
	}

	public void LeaveBuyStore () {
		// Closes only the buy box and the modifier text, leaving the dialogue box in its current
		// state.
		buyBox.SetActive (false);
		valueModText.SetActive (false);
	}

}
