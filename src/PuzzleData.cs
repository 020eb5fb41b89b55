/*
 * Reads puzzle settings from the XML text in xmlData and publishes them through statics. parseData
 * first writes six coefficients into Configuration. It then builds one Hashtable of fields per
 * puzzleData element, keyed by puzzleId, and an ordered list of those IDs. PUZZLE_DATA and
 * PUZZLES_IDS are swapped in only at the end, after every puzzle has been read.
 */
using Boo.Lang;
using System.Xml;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class PuzzleData : MonoBehaviour
{
        public static bool USING_LOCAL_XML = true;
        /// <summary>
        /// Puzzle IDs in document order; empty until loadPuzzleDataXML runs.
        /// </summary>
        public static string[] PUZZLES_IDS = new string[0];
        /// <summary>
        /// Maps each puzzle ID to the Hashtable of fields built in parseData.
        /// </summary>
        public static Hashtable PUZZLE_DATA = new Hash();
        public TextAsset xmlData;

        public virtual void loadPuzzleDataXML()
        {
                this.loadLocalXml();
        }

        private void loadLocalXml()
        {
                var doc = new XmlDocument();
                // With no resolver, external DTDs and entities named in the text are not fetched.
                doc.XmlResolver = null;
                doc.LoadXml(xmlData.text);
                this.parseData(doc);
        }

        private void parseData(XmlDocument xmlDoc)
        {
                // Each of these six nodes must exist, since InnerText is read straight from
                // SelectSingleNode's result; a missing one throws before any puzzle is read.
                Configuration.STARS_MULTIPLIER_BRONZE = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/starsMultiplierBronze").InnerText);
                Configuration.STARS_MULTIPLIER_SILVER = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/starsMultiplierSilver").InnerText);
                Configuration.STARS_MULTIPLIER_GOLD = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/starsMultiplierGold").InnerText);
                Configuration.POINTS_COEF_1 = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/pointsCoef1").InnerText);
                Configuration.POINTS_COEF_2 = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/pointsCoef2").InnerText);
                Configuration.POINTS_COEF_3 = UnityBuiltins.parseFloat(xmlDoc.SelectSingleNode("puzzles/pointsCoef3").InnerText);
                var data = new Hashtable();
                var puzzlesIds = new Array();
                foreach (XmlNode puzzle in xmlDoc.SelectNodes("puzzles/puzzleData"))
                {
                        var _puzzleData = new Hashtable();
                        var id = puzzle.SelectSingleNode("puzzleId").InnerText;
                        // IDs are pushed in document order, so PUZZLES_IDS keeps the XML order
                        // that the Hashtable does not; a repeated ID appears twice here, but data
                        // keeps only its last fields.
                        puzzlesIds.Push(id);
                        var target2_stars = UnityBuiltins.parseInt(puzzle.SelectSingleNode("target2Stars").InnerText);
                        _puzzleData["target2Stars"] = target2_stars;
                        var target3_stars = UnityBuiltins.parseInt(puzzle.SelectSingleNode("target3Stars").InnerText);
                        _puzzleData["target3Stars"] = target3_stars;
                        // Only the exact text "true" counts; "True" or "1" give false.
                        var unlocked_default = puzzle.SelectSingleNode("unlockedDefault").InnerText == "true";
                        _puzzleData["unlockedDefault"] = unlocked_default;
                        var dif_multiplier = UnityBuiltins.parseFloat(puzzle.SelectSingleNode("difMultiplier").InnerText);
                        _puzzleData["difMultiplier"] = dif_multiplier;
                        // tileMap and rows are optional, so their keys are absent from the
                        // puzzle's table when the nodes are missing, while commingSoon is always
                        // stored and defaults to false.
                        if (puzzle.SelectSingleNode("tileMap") != null)
                        {
                                var tile_map = puzzle.SelectSingleNode("tileMap").InnerText;
                                _puzzleData["tileMap"] = tile_map;
                        }
                        if (puzzle.SelectSingleNode("rows") != null)
                        {
                                var rows = UnityBuiltins.parseInt(puzzle.SelectSingleNode("rows").InnerText);
                                _puzzleData["rows"] = rows;
                        }
                        var comingSoon = false;
                        if (puzzle.SelectSingleNode("commingSoon") != null)
                        {
                                comingSoon = puzzle.SelectSingleNode("commingSoon").InnerText == "true";
                        }
                        _puzzleData["commingSoon"] = comingSoon;
                        data[id] = _puzzleData;
                }
                PUZZLE_DATA = data;
                // Converts the collected IDs into a plain string array for PUZZLES_IDS.
                var arr = (string[])puzzlesIds.ToBuiltin(typeof(string));
                PUZZLES_IDS = arr;
        }
}
