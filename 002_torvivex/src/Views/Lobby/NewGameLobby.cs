/*
 * Keeps a row of game-variant buttons in step with the view model `vm` and with
 * `Models.LobbyFilters.GameVariant`, so that exactly one variant is selected at a time.
 * `SetGameType` takes an uppercase key and switches on it. For a variant key, it marks that button
 * selected with its image name and clears the other variants' flags and images. It also clears the
 * filter flag and stores a display name as the game variant. The "FILTER" key instead opens a
 * filter panel and leaves the variant state alone, and every key except "FILTER" then ends in a
 * call to `LoadLobbydata`, with exceptions caught and logged.
 */
using System;

namespace torvivex.Views.Lobby
{
	public partial class NewGameLobby
	{
		/// <summary>
		/// Matches `FilterType` by exact, case-sensitive string comparison, because a C# switch on
		/// a string uses ordinal equality: "all" or "Ak47" match no case. A null or unmatched value
		/// changes no flags but still reaches `LoadLobbydata`, because the test after the switch
		/// only checks for "FILTER". Example: with AK56 selected, `SetGameType("AK47")` clears
		/// AK56's flag and image, sets AK47's, stores "AK47" and calls `LoadLobbydata`. A repeat
		/// call with "AK47" hits the guard, changes nothing and still calls `LoadLobbydata`.
		/// </summary>
		public void SetGameType(string FilterType)
		{
			// Covers both the property writes and the `LoadLobbydata` call. An exception from any
			// setter or from that call skips the remaining steps and does not reach the caller.
			// Assignments made before the throw stay in place, so a failure partway through a case
			// can leave the flags and images partly updated.
			try
			{
				// Each variant case follows one pattern. First comes a guard that leaves the
				// switch when that button's flag is already true. Then come paired writes of a
				// `Btn*Selected` flag and its `Image*Source` name for the variants: true with
				// "BtnGameTypeSel" for the chosen one, false with "BtnGameTypeUnSel" for the rest.
				// Last come `BtnFilterSelected` set to false and the `GameVariant` name. A new
				// variant needs its own case and also its pair added to each existing case;
				// otherwise an earlier selection of it would stay set when another button is
				// chosen.
				switch (FilterType)
				{
					// "ALL" stores the text "All Variants" rather than an empty or null value, so
					// after this case `GameVariant` always holds a non-empty name, like every
					// other variant case.
					case "ALL":
						// When this button is already on, the writes below are skipped. The break
						// only leaves the switch, though, so `LoadLobbydata` after it still runs
						// on a repeat press.
						if (vm.BtnAllSelected)
							break;
						// Flag and image name are written as a pair for each button. Nothing in
						// this method links one to the other, so changing only one of them in any
						// case would leave them out of step.
						vm.BtnAllSelected = true;
						vm.ImageAllSource = "BtnGameTypeSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						// Clearing `BtnFilterSelected` re-arms the "FILTER" case, whose guard only
						// acts while this flag is false. `IsFilterVisible`, `IsBGFrameVisible` and
						// the menu flags that the FILTER case sets are not changed here.
						vm.BtnFilterSelected = false;
						// Written after the view-model updates and before `LoadLobbydata` runs
						// below the switch, so any read of `GameVariant` during that call sees
						// this new name.
						Models.LobbyFilters.GameVariant = "All Variants";
						break;

					// The key "2X" stores "2x Boot", with a lowercase x and a second word. Code
					// that compares against `GameVariant` must use the stored text, not the key
					// passed in.
					case "2X":
						// The guard is keyed on `Btn2XSelected`: a second "2X" press changes no
						// state here but still leads to `LoadLobbydata`.
						if (vm.Btn2XSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						// The chosen button is the only one given true and "BtnGameTypeSel".
						// Example: coming from "ALL", `BtnAllSelected` goes false with
						// "BtnGameTypeUnSel" two lines above, and this pair turns on.
						vm.Btn2XSelected = true;
						vm.Image2XSource = "BtnGameTypeSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						// This is the one write in the case not made through `vm`, and the one
						// value here that describes the choice as text rather than as flags.
						Models.LobbyFilters.GameVariant = "2x Boot";
						break;

					// "4X" mirrors "2X" and stores "4x Boot". Example: with 2X selected, this case
					// sets `Btn2XSelected` to false with "BtnGameTypeUnSel", and `Btn4XSelected`
					// to true with "BtnGameTypeSel".
					case "4X":
						// Skips the writes when 4X is already on. Without this guard the writes
						// would simply repeat the same values, so the guard saves work but does
						// not change the outcome.
						if (vm.Btn4XSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = true;
						vm.Image4XSource = "BtnGameTypeSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "4x Boot";
						break;

					// "AK47" is one of the two cases, with "AK56", whose key and stored name are
					// the same text, so `GameVariant` holds exactly the argument passed in.
					case "AK47":
						if (vm.BtnAK47Selected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = true;
						vm.ImageAK47Source = "BtnGameTypeSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						// Unlike most cases, the stored name here equals the key, so a caller that
						// reads `GameVariant` back gets "AK47" unchanged.
						Models.LobbyFilters.GameVariant = "AK47";
						break;

					// "AK56" follows the same pattern as "AK47", differing only in which pair is
					// set true. Switching between these two flips just those two flags and images.
					case "AK56":
						if (vm.BtnAK56Selected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = true;
						vm.ImageAK56Source = "BtnGameTypeSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						// As with "AK47", the stored name equals the key "AK56".
						Models.LobbyFilters.GameVariant = "AK56";
						break;

					// "ALLBLACK" stores "All Black Cards". The key drops the word that the stored
					// name keeps, whereas "ALLREDCARDS" keeps it, so neither form can be built
					// from the other by a simple rule.
					case "ALLBLACK":
						if (vm.BtnAllBlackSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						// The chosen pair sits in the same position in the write order as in every
						// other case; only its values differ.
						vm.BtnAllBlackSelected = true;
						vm.ImageAllBlackSource = "BtnGameTypeSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "All Black Cards";
						break;

					// "EVEN" stores "Even Number", while its counterpart key "ODDCARDS" stores
					// "Odd Number". The key names differ in shape even though the stored names
					// match in form.
					case "EVEN":
						if (vm.BtnEvenSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = true;
						vm.ImageEvenSource = "BtnGameTypeSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						// The stored name adds a word that the key lacks, so `GameVariant` cannot
						// be compared with the key directly.
						Models.LobbyFilters.GameVariant = "Even Number";
						break;

					// "JHANDU" stores "Jhandu": the two differ only in letter case, and the switch
					// match is still case-sensitive.
					case "JHANDU":
						if (vm.BtnJhanduSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = true;
						vm.ImageJhanduSource = "BtnGameTypeSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "Jhandu";
						break;

					// "JOKERCARD" stores "Joker Card", splitting the key into two capitalised
					// words.
					case "JOKERCARD":
						if (vm.BtnJokerCardSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = true;
						vm.ImageJokerCardSource = "BtnGameTypeSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "Joker Card";
						break;

					// "JKUD" stores "Joker up down cards". This is the one stored name here whose
					// later words are lowercase, so any exact match against it must use that
					// casing.
					case "JKUD":
						if (vm.BtnJKUDSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = true;
						vm.ImageJKUDSource = "BtnGameTypeSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						// Compared with the key, this stored name is the longest and differs most,
						// which matters to any code mapping `GameVariant` back to a button.
						Models.LobbyFilters.GameVariant = "Joker up down cards";
						break;

					// "LOWESTCARD" stores "Lowest Card", splitting the key into two capitalised
					// words like "JOKERCARD".
					case "LOWESTCARD":
						if (vm.BtnLowestCardSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = true;
						vm.ImageLowestCardSource = "BtnGameTypeSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "Lowest Card";
						break;

					// "MUFLIS" stores "Muflis": only the letter case differs from the key.
					case "MUFLIS":
						if (vm.BtnMuflisSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = true;
						vm.ImageMuflisSource = "BtnGameTypeSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "Muflis";
						break;

					// "ODDCARDS" stores "Odd Number". The key speaks of cards while the stored
					// name speaks of a number, so the two don't line up word for word.
					case "ODDCARDS":
						if (vm.BtnOddCardsSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = true;
						vm.ImageOddCardsSource = "BtnGameTypeSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "Odd Number";
						break;

					// "PAIR" stores "Pair", differing from the key only by case.
					case "PAIR":
						if (vm.BtnPairSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = true;
						vm.ImagePairSource = "BtnGameTypeSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "Pair";
						break;

					// "ALLREDCARDS" stores "All Red Cards". Compare "ALLBLACK", which stores "All
					// Black Cards" from a key without the last word.
					case "ALLREDCARDS":
						if (vm.BtnAllRedCardsSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = true;
						vm.ImageAllRedCardsSource = "BtnGameTypeSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "All Red Cards";
						break;

					// "STANDARD" stores "Standard". Like any other variant, it is only selected
					// when this exact uppercase key is passed in; the method never picks it on its
					// own.
					case "STANDARD":
						if (vm.BtnStandardSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = true;
						vm.ImageStandardSource = "BtnGameTypeSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "Standard";
						break;

					// "TOPCARDS" stores the singular "Top Card", so the stored name is not the key
					// with spaces added.
					case "TOPCARDS":
						if (vm.BtnTopCardsSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = true;
						vm.ImageTopCardsSource = "BtnGameTypeSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "Top Card";
						break;

					// "DEALERCHOICE" stores "Dealer Choice", splitting the key into two
					// capitalised words.
					case "DEALERCHOICE":
						if (vm.BtnDealerChoiceSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = true;
						vm.ImageDealerChoiceSource = "BtnGameTypeSel";
						vm.BtnFlipperSelected = false;
						vm.ImageFlipperSource = "BtnGameTypeUnSel";
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "Dealer Choice";
						break;

					// "FLIPPER" stores "Flipper". Its pair is the last variant pair written in
					// each case, just before `BtnFilterSelected`.
					case "FLIPPER":
						if (vm.BtnFlipperSelected)
							break;
						vm.BtnAllSelected = false;
						vm.ImageAllSource = "BtnGameTypeUnSel";
						vm.Btn2XSelected = false;
						vm.Image2XSource = "BtnGameTypeUnSel";
						vm.Btn4XSelected = false;
						vm.Image4XSource = "BtnGameTypeUnSel";
						vm.BtnAK47Selected = false;
						vm.ImageAK47Source = "BtnGameTypeUnSel";
						vm.BtnAK56Selected = false;
						vm.ImageAK56Source = "BtnGameTypeUnSel";
						vm.BtnAllBlackSelected = false;
						vm.ImageAllBlackSource = "BtnGameTypeUnSel";
						vm.BtnEvenSelected = false;
						vm.ImageEvenSource = "BtnGameTypeUnSel";
						vm.BtnJhanduSelected = false;
						vm.ImageJhanduSource = "BtnGameTypeUnSel";
						vm.BtnJokerCardSelected = false;
						vm.ImageJokerCardSource = "BtnGameTypeUnSel";
						vm.BtnJKUDSelected = false;
						vm.ImageJKUDSource = "BtnGameTypeUnSel";
						vm.BtnLowestCardSelected = false;
						vm.ImageLowestCardSource = "BtnGameTypeUnSel";
						vm.BtnMuflisSelected = false;
						vm.ImageMuflisSource = "BtnGameTypeUnSel";
						vm.BtnOddCardsSelected = false;
						vm.ImageOddCardsSource = "BtnGameTypeUnSel";
						vm.BtnPairSelected = false;
						vm.ImagePairSource = "BtnGameTypeUnSel";
						vm.BtnAllRedCardsSelected = false;
						vm.ImageAllRedCardsSource = "BtnGameTypeUnSel";
						vm.BtnStandardSelected = false;
						vm.ImageStandardSource = "BtnGameTypeUnSel";
						vm.BtnTopCardsSelected = false;
						vm.ImageTopCardsSource = "BtnGameTypeUnSel";
						vm.BtnDealerChoiceSelected = false;
						vm.ImageDealerChoiceSource = "BtnGameTypeUnSel";
						vm.BtnFlipperSelected = true;
						vm.ImageFlipperSource = "BtnGameTypeSel";
						// Like the other variant cases, this clears the filter flag. Choosing any
						// variant leaves the filter button off, so the next "FILTER" call can act.
						vm.BtnFilterSelected = false;
						Models.LobbyFilters.GameVariant = "Flipper";
						break;

					// "FILTER" never touches the variant flags, images or `GameVariant`, so the
					// selected variant stays as it was while the filter panel is shown.
					case "FILTER":
						// Acts only while the filter flag is off: a second "FILTER" while it is on
						// does nothing. Within this method, only the variant cases set the flag
						// back to false.
						if (!vm.BtnFilterSelected)
						{
							// The filter flag is set in the same step that turns on the filter and
							// background-frame visibility flags, and turns off both menu
							// visibility flags.
							vm.BtnFilterSelected = true;
							vm.IsFilterVisible = true;
							vm.IsBGFrameVisible = true;
							vm.IsMenuVisible = false;
							vm.IsIPhoneMenuVisible = false;
						}
						// The break sits outside the if, so an already-open filter also falls
						// through to the check below, which skips `LoadLobbydata` for "FILTER" in
						// both cases.
						break;
				}
				// Tests the raw argument rather than any flag. Any value other than exactly
				// "FILTER" reaches `LoadLobbydata`, including null, unknown keys and guarded
				// repeat presses. A "FILTER" call never does.
				if (FilterType != "FILTER")
				{
					// Runs after the chosen case has finished its flag writes and its
					// `GameVariant` assignment, and inside the try, so an exception from it is
					// logged below instead of being thrown to the caller.
					LoadLobbydata();
				}

			}
			catch (Exception ex)
			{
				// Logs a fixed prefix with the exception's message and stack trace through
				// `UtilityClasses.ModCommon.TraceLog`; `FilterType` is not part of the logged
				// text. Nothing is rethrown, and since the method returns void, the caller gets no
				// sign that the update failed.
				UtilityClasses.ModCommon.TraceLog(string.Format("Hand Replayer SetHandFilterType() {0} {1}", ex.Message, ex.StackTrace));
			}
		}
	}
}
