/*
 * Orders tree nodes for a TreeView sort. Nodes are compared first by image key, then, among nodes
 * with the same key, by a number parsed out of their text. Text containing "Adres: 0" goes before
 * other text with the same key. When both texts carry "Adres: " they compare by the integer after
 * it, and when both carry " #" they compare by the integer after that. Arguments that are not
 * TreeNode compare as equal, and a tie or a parse failure falls back to the image-key result.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ModbusConfigurator.Common
{
    class TreeNodeImageKeyComparer : IComparer
    {
        /// <summary>
        /// Returns a negative, zero or positive value as IComparer requires; a non-TreeNode on
        /// either side gives 0.
        /// </summary>
        public int Compare(object pObjX, object pObjY)
        {
            TreeNode firstNode;
            TreeNode secondNode;

            firstNode = pObjX as TreeNode;

            if(firstNode == null)
            {
                return 0;
            }

            secondNode = pObjY as TreeNode;


            if (secondNode == null)
            {
                return 0;
            }

            int result;
            // String.Compare is culture-aware and ranks a null ImageKey before any non-null one.
            // The text rules below run only when this result is 0.
            result = String.Compare(firstNode.ImageKey, secondNode.ImageKey);

            if (result == 0)
            {
                // Zero-address nodes lead their group: "Adres: 0" against "Adres: 7" gives -1 here
                // before any number is parsed.
                if(firstNode.Text.Contains("Adres: 0") && !secondNode.Text.Contains("Adres: 0"))
                {
                    return -1;
                }
                else if(secondNode.Text.Contains("Adres: 0") && !firstNode.Text.Contains("Adres: 0"))
                {
                    return 1;
                }
                else if (firstNode.Text.Contains("Adres: ") && secondNode.Text.Contains("Adres: "))
                {
                    int firstCurNodeIndex, secondCurNodeIndex;
                    string stringAfterIndex1, stringAfterIndex2;
                    firstCurNodeIndex = firstNode.Text.IndexOf("Adres: ");
                    // Removing everything before the match turns "Modul Adres: 12" into "Adres:
                    // 12". Substring(7) then drops the seven characters of "Adres: ", leaving
                    // "12".
                    stringAfterIndex1 = firstNode.Text.Remove(0, firstCurNodeIndex);

                    secondCurNodeIndex = secondNode.Text.IndexOf("Adres: ");
                    stringAfterIndex2 = secondNode.Text.Remove(0, secondCurNodeIndex);

                    String stringToCompare1, stringToCompare2;
                    stringToCompare1 = stringAfterIndex1.Substring(7);
                    stringToCompare2 = stringAfterIndex2.Substring(7);

                    int firstVar, secondVar;

                    try
                    {
                        // The whole tail must be an integer. "Adres: 12" against "Adres: 3" gives
                        // 1 in numeric order, whereas text order would put "12" first. Any extra
                        // text after the number makes Convert throw.
                        firstVar = Convert.ToInt32(stringToCompare1);
                        secondVar = Convert.ToInt32(stringToCompare2);

                        if(firstVar > secondVar)
                        {
                            return 1;
                        }
                        else if(firstVar < secondVar)
                        {
                            return -1;
                        }
                        else if(firstVar == secondVar)
                        {
                            return 0;
                        }
                    }
                    catch
                    {
                        // After logging, control falls through to return result, which is 0 here,
                        // so the two nodes count as equal.
                        Log.AddToDebugLog("TreeNodeComparer: cannot convert to int");
                    }
                }
                else if(firstNode.Text.Contains(" #") && secondNode.Text.Contains(" #"))
                {
                    int firstCurNodeIndex, secondCurNodeIndex;
                    string stringAfterIndex1, stringAfterIndex2;
                    firstCurNodeIndex = firstNode.Text.IndexOf(" #");
                    stringAfterIndex1 = firstNode.Text.Remove(0, firstCurNodeIndex);

                    secondCurNodeIndex = secondNode.Text.IndexOf(" #");
                    stringAfterIndex2 = secondNode.Text.Remove(0, secondCurNodeIndex);

                    String stringToCompare1, stringToCompare2;
                    // Substring(2) drops " #" itself, so "Input #10" yields "10".
                    stringToCompare1 = stringAfterIndex1.Substring(2);
                    stringToCompare2 = stringAfterIndex2.Substring(2);

                    int firstVar, secondVar;

                    try
                    {
                        firstVar = Convert.ToInt32(stringToCompare1);
                        secondVar = Convert.ToInt32(stringToCompare2);

                        if(firstVar > secondVar)
                        {
                            return 1;
                        }
                        else if(firstVar < secondVar)
                        {
                            return -1;
                        }
                        else if(firstVar == secondVar)
                        {
                            return 0;
                        }
                    }
                    catch
                    {
                        Log.AddToDebugLog("TreeNodeComparer: cannot convert to int");
                    }
                }
                
            }
            return result;
        }
    }
}
