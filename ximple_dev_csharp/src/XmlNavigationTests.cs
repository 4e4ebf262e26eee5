/*
 * Exercises the com.ximpleware XML library from a console program. Each check parses a file or
 * byte array with VTDGen, takes the VTDNav cursor it builds, and moves that cursor either by hand
 * with toElement or through AutoPilot objects bound to the same navigator. Tree checks compare
 * element counts with attr or textCount values stored in the documents, axis checks compare
 * per-node XPath counts, and the namespace check prints ok or failed for each parse. Main runs one
 * XPath print and then three numbered file batches through runners that print one line per test
 * call. The index variants all write and reread one relative file, tmp.vxl.
 */
using System;
using com.ximpleware;

namespace ximple_dev_csharp
{
    /// <summary>
    /// Holds only static methods and no fields, so no state passes between calls. Each test builds
    /// its own VTDGen and navigator, and the only thing tests share is files on disk, above all
    /// tmp.vxl, which every index test overwrites.
    /// </summary>
    class XmlNavigationTests
    {
        /// <summary>
        /// Parses a fixed file with namespace processing off (the false passed to parseFile) and
        /// prints every index the XPath "/" yields. A file that does not parse prints nothing, and
        /// no exception is caught here.
        /// </summary>
        public static void insertWS()
        {
            VTDGen vg = new VTDGen();

            // parseFile reports a read or parse failure through its bool result, so the whole body
            // is skipped rather than an exception being raised for a bad document.
            if (vg.parseFile("c:\\xml\\input.xml", false))
            {
                VTDNav vn = vg.getNav();
                // The pilot is bound to vn, so each evalXPath below moves that same navigator onto
                // the node whose index it returns.
                AutoPilot ap = new AutoPilot(vn);
                XMLModifier xm = new XMLModifier(vn);
                ap.selectXPath("/");
                int i = 0;
                // evalXPath returns the token index of the next match and -1 once the node set is
                // used up, which is the only way this loop ends.
                while ((i = ap.evalXPath()) != -1)
                {
                    System.Console.WriteLine(" ====>" + i);
                }
              
            }
        }

        /// <summary>
        /// Counts the elements of a generated tree twice and compares each count with the attr
        /// attribute of the parent, which must equal its number of element children. The first pass
        /// goes first child to last and checks that every element at depth N is named levelN. The
        /// second pass goes last child to first and checks counts only. At most levels the cursor
        /// is first moved away and brought back through a BookMark and through push and pop, so a
        /// bad restore shows up as a wrong name or count. d is passed to selectLcDepth, and any
        /// mismatch or caught exception yields false.
        /// </summary>
        public static bool CheckTreeStructure(String s, int d)
        {
            try
            {
                VTDGen vg = new VTDGen();
                int i,
                    t;

                // Called before parseFile so the navigator that getNav returns is built with cache
                // depth d; the tree walk below is the same whichever depth is chosen.
                vg.selectLcDepth(d);
                // The true argument turns namespace processing on. An unreadable or malformed file
                // makes parseFile return false, which ends the test here without reaching the
                // catch blocks.
                if (!vg.parseFile(s, true))
                {
                    return false;
                }
                VTDNav vn = vg.getNav();
                // One bookmark tied to vn serves every level. Each recordCursorPosition call
                // replaces the position saved before, so a save and restore must happen back to
                // back, as it does below.
                BookMark bm = new BookMark(vn);
                // getNav leaves the cursor on the root element, so this is the root's attr: the
                // number of level1 children the first pass must find, checked after its outer loop
                // ends.
                int totalLevel1Elements = vn.parseInt(vn.getAttrVal("attr"));
                int countLevel1Elements = 0;
                int countLevel2Elements;
                int countLevel3Elements;
                int countLevel4Elements;
                int countLevel5Elements;
                int countLevel6Elements;
                int totalLevel2Elements;
                int totalLevel3Elements;
                int totalLevel4Elements;
                int totalLevel5Elements;
                int totalLevel6Elements;

                // With no element child under the root this block is skipped and
                // countLevel1Elements stays 0, so the check after the loop then passes only if the
                // root's attr is 0.
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        // Round trip before reading the element: the position is saved, the cursor
                        // jumps to the root and is put back from the bookmark, then it is pushed,
                        // sent to the root again and popped. Everything after this reads the
                        // element under the cursor and the NS move walks from it, so a restore
                        // that landed anywhere but this sibling would change the names and counts
                        // that follow.
                        bm.recordCursorPosition();
                        vn.toElement(VTDNav.ROOT);
                        bm.setCursorPosition();
                        vn.push();
                        vn.toElement(VTDNav.ROOT);
                        vn.pop();
                        // matchElement compares the name of the element under the cursor. Every
                        // child of the root must be level1, and the first one with another name
                        // ends the whole test with false.
                        if (!vn.matchElement("level1"))
                        {
                            return false;
                        }

                        // Expected number of level2 children of the current level1 element. Total
                        // and counter are reset each time the do loop reaches a new level1
                        // sibling, so counts never leak between siblings.
                        totalLevel2Elements = vn.parseInt(vn.getAttrVal("attr"));
                        countLevel2Elements = 0;
                        // Descends to the first element child. When there is none the block is
                        // skipped, the counter stays 0, and only an attr of 0 passes the
                        // comparison after the block.
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                // Same save, jump and restore sequence as at level1, run on every
                                // level2 element before its name is checked.
                                bm.recordCursorPosition();
                                vn.toElement(VTDNav.ROOT);
                                bm.setCursorPosition();
                                vn.push();
                                vn.toElement(VTDNav.ROOT);
                                vn.pop();
                                if (!vn.matchElement("level2"))
                                {
                                    return false;
                                }
                                // Expected level3 children of this level2 element; for example an
                                // attr of 4 needs exactly four element children, all named level3.
                                totalLevel3Elements = vn.parseInt(vn.getAttrVal("attr"));
                                countLevel3Elements = 0;
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        // Level3 elements are checked directly: in this pass no
                                        // bookmark or push and pop round trip is made at this
                                        // depth.
                                        if (!vn.matchElement("level3"))
                                        {
                                            return false;
                                        }
                                        totalLevel4Elements = vn.parseInt(vn.getAttrVal("attr"));
                                        countLevel4Elements = 0;
                                        // Level4 children of the current level3 element; the
                                        // cursor returns to that level3 element through the PARENT
                                        // move after the inner loop.
                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                        {
                                            do
                                            {
                                                // Bookmark and stack round trip again, here for each
                                                // level4 element before its name and attr are read.
                                                bm.recordCursorPosition();
                                                vn.toElement(VTDNav.ROOT);
                                                bm.setCursorPosition();
                                                vn.push();
                                                vn.toElement(VTDNav.ROOT);
                                                vn.pop();
                                                if (!vn.matchElement("level4"))
                                                {
                                                    return false;
                                                }
                                                totalLevel5Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                countLevel5Elements = 0;
                                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                                {
                                                    do
                                                    {
                                                        // The same round trip for each level5 element; a
                                                        // restore that moved the cursor to another element
                                                        // would make the level5 name check or the count
                                                        // below fail.
                                                        bm.recordCursorPosition();
                                                        vn.toElement(VTDNav.ROOT);
                                                        bm.setCursorPosition();
                                                        vn.push();
                                                        vn.toElement(VTDNav.ROOT);
                                                        vn.pop();
                                                        if (!vn.matchElement("level5"))
                                                        {
                                                            return false;
                                                        }
                                                        totalLevel6Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                        countLevel6Elements = 0;

                                                        // The deepest descent of the forward pass; level6
                                                        // elements are visited but nothing below them is.
                                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                                        {
                                                            do
                                                            {
                                                                // Last round trip of the forward pass, for each
                                                                // level6 element.
                                                                bm.recordCursorPosition();
                                                                vn.toElement(VTDNav.ROOT);
                                                                bm.setCursorPosition();
                                                                vn.push();
                                                                vn.toElement(VTDNav.ROOT);
                                                                vn.pop();
                                                                if (!vn.matchElement("level6"))
                                                                {
                                                                    return false;
                                                                }

                                                                // A level6 element's attr must parse to 0. counter
                                                                // is set to 0 and not raised in this block, so t !=
                                                                // counter returns false for any other value, and
                                                                // children of level6 elements are never visited in
                                                                // this pass.
                                                                t = vn.parseInt(vn.getAttrVal("attr"));
                                                                int counter = 0;
                                                                if (t != counter)
                                                                {
                                                                    return false;
                                                                }

                                                                if (counter != 0)
                                                                {
                                                                    return false;
                                                                }
                                                                // Counts this level6 element toward the total read
                                                                // from its level5 parent.
                                                                countLevel6Elements++;
                                                            } while (vn.toElement(VTDNav.NS));
                                                            // When NS fails on the last sibling the cursor stays
                                                            // on that last level6 element. PARENT puts it back
                                                            // on the level5 element, so the NS move that closes
                                                            // the level5 loop walks level5 siblings and not
                                                            // level6 ones.
                                                            vn.toElement(VTDNav.PARENT);
                                                        }
                                                        // Example: a level5 element with attr 3 and three
                                                        // level6 children passes. With two children
                                                        // countLevel6Elements ends at 2 and the method
                                                        // returns false at once.
                                                        if (totalLevel6Elements != countLevel6Elements)
                                                        {
                                                            return false;
                                                        }

                                                        countLevel5Elements++;
                                                    } while (vn.toElement(VTDNav.NS));
                                                    // Back from the last level5 sibling to its level4
                                                    // parent, for the same reason as the PARENT move one
                                                    // level down.
                                                    vn.toElement(VTDNav.PARENT);
                                                }
                                                // Compares the level5 count for the current level4
                                                // element. Each total was read before the descent,
                                                // so it belongs to the element the cursor has just
                                                // returned to.
                                                if (totalLevel5Elements != countLevel5Elements)
                                                {
                                                    return false;
                                                }

                                                countLevel4Elements++;
                                            } while (vn.toElement(VTDNav.NS));
                                            // Back from the last level4 element to its level3
                                            // parent so the level3 loop can continue with NS.
                                            vn.toElement(VTDNav.PARENT);
                                        }
                                        if (totalLevel4Elements != countLevel4Elements)
                                        {
                                            return false;
                                        }

                                        countLevel3Elements++;
                                    } while (vn.toElement(VTDNav.NS));
                                    // Back from the last level3 element to its level2 parent.
                                    vn.toElement(VTDNav.PARENT);
                                }
                                if (totalLevel3Elements != countLevel3Elements)
                                {
                                    return false;
                                }

                                countLevel2Elements++;
                            } while (vn.toElement(VTDNav.NS));
                            // Back from the last level2 element to its level1 parent, so the outer
                            // NS move steps to the next level1 element.
                            vn.toElement(VTDNav.PARENT);
                        }
                        if (totalLevel2Elements != countLevel2Elements)
                        {
                            return false;
                        }
                        countLevel1Elements++;
                    } while (vn.toElement(VTDNav.NS));
                }
                // After the outer loop the cursor is on the last level1 element, not the root. No
                // PARENT move is needed because the second pass jumps to ROOT directly.
                if (countLevel1Elements != totalLevel1Elements)
                {
                    return false;
                }

                // Second pass from the root. It counts every level from the last child backward
                // using PREV_SIBLING, so the same attr totals are checked through the reverse
                // sibling links. Element names are not checked in this pass.
                vn.toElement(VTDNav.ROOT);
                // Reads the root's attr again and resets the level1 counter, so the two passes are
                // checked independently.
                totalLevel1Elements = vn.parseInt(vn.getAttrVal("attr"));
                countLevel1Elements = 0;
                int countLevel7Elements;
                int countLevel8Elements;
                int countLevel9Elements;
                int countLevel10Elements;
                int countLevel11Elements;
                int totalLevel7Elements;
                int totalLevel8Elements;
                int totalLevel9Elements;
                int totalLevel10Elements;
                int totalLevel11Elements;

                // The Level7 to Level11 variables belong to this pass only: totalLevel7Elements is
                // read from each level1 element and compared with its child count, and so on down
                // to totalLevel11Elements, read from each level5 element and compared with its
                // level6 children.
                if (vn.toElement(VTDNav.LAST_CHILD))
                {
                    do
                    {
                        // Round trip at level1 in the reverse pass, the same sequence as in the
                        // forward pass.
                        bm.recordCursorPosition();
                        vn.toElement(VTDNav.ROOT);
                        bm.setCursorPosition();
                        vn.push();
                        vn.toElement(VTDNav.ROOT);
                        vn.pop();
                        // attr of the current level1 element, read after its position has been
                        // restored.
                        totalLevel7Elements = vn.parseInt(vn.getAttrVal("attr"));
                        countLevel7Elements = 0;
                        // LAST_CHILD starts at the final child; PREV_SIBLING then walks backward
                        // until it returns false on the first child.
                        if (vn.toElement(VTDNav.LAST_CHILD))
                        {
                            do
                            {
                                bm.recordCursorPosition();
                                vn.toElement(VTDNav.ROOT);
                                bm.setCursorPosition();
                                vn.push();
                                vn.toElement(VTDNav.ROOT);
                                vn.pop();
                                totalLevel8Elements = vn.parseInt(vn.getAttrVal("attr"));
                                countLevel8Elements = 0;
                                if (vn.toElement(VTDNav.LAST_CHILD))
                                {
                                    do
                                    {
                                        bm.recordCursorPosition();
                                        vn.toElement(VTDNav.ROOT);
                                        bm.setCursorPosition();
                                        vn.push();
                                        vn.toElement(VTDNav.ROOT);
                                        vn.pop();
                                        totalLevel9Elements = vn.parseInt(vn.getAttrVal("attr"));
                                        countLevel9Elements = 0;
                                        if (vn.toElement(VTDNav.LAST_CHILD))
                                        {
                                            do
                                            {
                                                bm.recordCursorPosition();
                                                vn.toElement(VTDNav.ROOT);
                                                bm.setCursorPosition();
                                                vn.push();
                                                vn.toElement(VTDNav.ROOT);
                                                vn.pop();
                                                totalLevel10Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                countLevel10Elements = 0;
                                                if (vn.toElement(VTDNav.LAST_CHILD))
                                                {
                                                    do
                                                    {
                                                        // At level5 the bookmark is saved and restored with
                                                        // no move in between, and push is followed directly
                                                        // by pop, so these calls run without the cursor
                                                        // being sent to the root.
                                                        bm.recordCursorPosition();
                                                        bm.setCursorPosition();
                                                        vn.push();
                                                        vn.pop();

                                                        totalLevel11Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                        countLevel11Elements = 0;
                                                        // The innermost loop only counts level6 elements;
                                                        // their names and attr values are not read in the
                                                        // reverse pass.
                                                        if (vn.toElement(VTDNav.LAST_CHILD))
                                                        {
                                                            do
                                                            {
                                                                // Save and restore with no move between them, the
                                                                // same as at level5, so these calls also run for
                                                                // every level6 element.
                                                                bm.recordCursorPosition();
                                                                bm.setCursorPosition();
                                                                vn.push();
                                                                vn.pop();
                                                                countLevel11Elements++;
                                                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                                                            // PREV_SIBLING stops on the first level6 child, and
                                                            // PARENT lifts the cursor from there back to its
                                                            // level5 element.
                                                            vn.toElement(VTDNav.PARENT);
                                                        }
                                                        // Example: a level5 element with attr 2 and two
                                                        // level6 children passes in both directions; if the
                                                        // backward walk counted 3, false is returned here.
                                                        if (totalLevel11Elements != countLevel11Elements)
                                                        {
                                                            return false;
                                                        }
                                                        countLevel10Elements++;
                                                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                                                    // Back from the first level5 sibling to its level4
                                                    // parent so the level4 loop can step backward.
                                                    vn.toElement(VTDNav.PARENT);
                                                }
                                                if (totalLevel10Elements != countLevel10Elements)
                                                {
                                                    return false;
                                                }
                                                countLevel9Elements++;
                                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                                            vn.toElement(VTDNav.PARENT);
                                        }
                                        if (totalLevel9Elements != countLevel9Elements)
                                        {
                                            return false;
                                        }
                                        countLevel8Elements++;
                                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                                    // Back to the level2 element whose level3 children were just
                                    // counted.
                                    vn.toElement(VTDNav.PARENT);
                                }
                                if (totalLevel8Elements != countLevel8Elements)
                                {
                                    return false;
                                }
                                countLevel7Elements++;
                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                            // Back to the level1 element so the outermost PREV_SIBLING continues
                            // among the root's children.
                            vn.toElement(VTDNav.PARENT);
                        }
                        if (totalLevel7Elements != countLevel7Elements)
                        {
                            return false;
                        }
                        countLevel1Elements++;
                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                }
                // Passes only when the root's attr also equals its child count taken from the last
                // child backward.
                if (countLevel1Elements != totalLevel1Elements)
                {
                    return false;
                }
                return true;
            }
            catch (ParseException e)
            {
                // Parse and navigation exceptions print their details and count as a failed check.
                // The general handler below prints a fixed message and drops the exception's
                // details.
                System.Console.WriteLine("ParserException: " + e);
                return false;
            }
            catch (NavException ne)
            {
                System.Console.WriteLine("NavException:" + ne);
                return false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("other exceptions");
                return false;
            }
        }

        /// <summary>
        /// Same two-pass count as CheckTreeStructure, but the navigator is rebuilt from an index
        /// file rather than taken from the parse, so the checks run on what writeIndex and
        /// loadIndex keep of the tree. This variant makes no bookmark or push and pop round trips,
        /// and, like the other method, checks names only in the forward pass.
        /// </summary>
        public static bool testIndex(String s, int d)
        {
            try
            {
                VTDGen vg = new VTDGen();
                int i, t;
                // Cache depth d is set for the first parse; the VTDGen created below for loading
                // does not get this call.
                vg.selectLcDepth(d);

                if (!vg.parseFile(s, true))
                {
                    return false;
                }
                // Saves the parse result under a relative name in the working directory. The same
                // name is used by the other index tests, so each call replaces the file the
                // previous one wrote.
                vg.writeIndex("tmp.vxl");
                // A fresh VTDGen loads the file, so the navigator below is built from tmp.vxl
                // alone and not from the earlier parse.
                vg = new VTDGen();
                VTDNav vn = vg.loadIndex("tmp.vxl");
                // Read at the position loadIndex leaves the cursor on; the count after the first
                // outer loop compares it with the number of level1 children.
                int totalLevel1Elements = vn.parseInt(vn.getAttrVal("attr"));
                int countLevel1Elements = 0;
                int countLevel2Elements;
                int countLevel3Elements;
                int countLevel4Elements;
                int countLevel5Elements;
                int countLevel6Elements;
                int totalLevel2Elements;
                int totalLevel3Elements;
                int totalLevel4Elements;
                int totalLevel5Elements;
                int totalLevel6Elements;
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        // As in CheckTreeStructure, each child of the root must be named level1 in
                        // this forward pass.
                        if (!vn.matchElement("level1"))
                        {
                            return false;
                        }
                        totalLevel2Elements = vn.parseInt(vn.getAttrVal("attr"));
                        countLevel2Elements = 0;
                        // An element without children leaves the counter at 0, so only an attr of
                        // 0 passes after this block.
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                if (!vn.matchElement("level2"))
                                {
                                    return false;
                                }
                                totalLevel3Elements = vn.parseInt(vn.getAttrVal("attr"));
                                countLevel3Elements = 0;
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        if (!vn.matchElement("level3"))
                                        {
                                            return false;
                                        }
                                        totalLevel4Elements = vn.parseInt(vn.getAttrVal("attr"));
                                        countLevel4Elements = 0;
                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                        {
                                            do
                                            {
                                                if (!vn.matchElement("level4"))
                                                {
                                                    return false;
                                                }
                                                totalLevel5Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                countLevel5Elements = 0;
                                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                                {
                                                    do
                                                    {
                                                        if (!vn.matchElement("level5"))
                                                        {
                                                            return false;
                                                        }
                                                        totalLevel6Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                        countLevel6Elements = 0;
                                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                                        {
                                                            do
                                                            {
                                                                if (!vn.matchElement("level6"))
                                                                {
                                                                    return false;
                                                                }

                                                                // A level6 element's attr must parse to 0, since
                                                                // counter stays 0 in this block.
                                                                t = vn.parseInt(vn.getAttrVal("attr"));
                                                                int counter = 0;
                                                                if (t != counter)
                                                                {
                                                                    return false;
                                                                }

                                                                if (counter != 0)
                                                                {
                                                                    return false;
                                                                }
                                                                countLevel6Elements++;
                                                            } while (vn.toElement(VTDNav.NS));
                                                            // Returns from the last level6 element to its level5
                                                            // parent before the level5 loop calls NS.
                                                            vn.toElement(VTDNav.PARENT);
                                                        }
                                                        // Level6 count for the current level5 element
                                                        // against the attr read before the descent.
                                                        if (totalLevel6Elements != countLevel6Elements)
                                                        {
                                                            return false;
                                                        }

                                                        countLevel5Elements++;
                                                    } while (vn.toElement(VTDNav.NS));
                                                    vn.toElement(VTDNav.PARENT);
                                                }
                                                if (totalLevel5Elements != countLevel5Elements)
                                                {
                                                    return false;
                                                }

                                                countLevel4Elements++;
                                            } while (vn.toElement(VTDNav.NS));
                                            // Climbs from the last level4 element to its level3
                                            // parent.
                                            vn.toElement(VTDNav.PARENT);
                                        }
                                        if (totalLevel4Elements != countLevel4Elements)
                                        {
                                            return false;
                                        }

                                        countLevel3Elements++;
                                    } while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.PARENT);
                                }
                                if (totalLevel3Elements != countLevel3Elements)
                                {
                                    return false;
                                }

                                countLevel2Elements++;
                            } while (vn.toElement(VTDNav.NS));
                            // Climbs from the last level2 element to its level1 parent.
                            vn.toElement(VTDNav.PARENT);
                        }

                        if (totalLevel2Elements != countLevel2Elements)
                        {
                            return false;
                        }

                        countLevel1Elements++;
                    } while (vn.toElement(VTDNav.NS));
                }
                // First pass result: the number of level1 elements found must equal the root's
                // attr.
                if (countLevel1Elements != totalLevel1Elements)
                {
                    return false;
                }

                // Reverse pass on the loaded navigator, counts only, last child to first.
                vn.toElement(VTDNav.ROOT);
                totalLevel1Elements = vn.parseInt(vn.getAttrVal("attr"));
                countLevel1Elements = 0;
                int countLevel7Elements;
                int countLevel8Elements;
                int countLevel9Elements;
                int countLevel10Elements;
                int countLevel11Elements;
                int totalLevel7Elements;
                int totalLevel8Elements;
                int totalLevel9Elements;
                int totalLevel10Elements;
                int totalLevel11Elements;
                // Level7 to Level11 hold, in turn, the child counts of level1 to level5 elements,
                // as in CheckTreeStructure's reverse pass.
                if (vn.toElement(VTDNav.LAST_CHILD))
                {
                    do
                    {
                        totalLevel7Elements = vn.parseInt(vn.getAttrVal("attr"));
                        countLevel7Elements = 0;
                        if (vn.toElement(VTDNav.LAST_CHILD))
                        {
                            do
                            {
                                totalLevel8Elements = vn.parseInt(vn.getAttrVal("attr"));
                                countLevel8Elements = 0;
                                if (vn.toElement(VTDNav.LAST_CHILD))
                                {
                                    do
                                    {
                                        totalLevel9Elements = vn.parseInt(vn.getAttrVal("attr"));
                                        countLevel9Elements = 0;
                                        if (vn.toElement(VTDNav.LAST_CHILD))
                                        {
                                            do
                                            {
                                                totalLevel10Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                countLevel10Elements = 0;
                                                if (vn.toElement(VTDNav.LAST_CHILD))
                                                {
                                                    do
                                                    {
                                                        totalLevel11Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                        countLevel11Elements = 0;
                                                        // The innermost loop counts the level6 children of
                                                        // the current level5 element and reads nothing from
                                                        // them.
                                                        if (vn.toElement(VTDNav.LAST_CHILD))
                                                        {
                                                            do
                                                            {
                                                                countLevel11Elements++;
                                                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                                                            // PREV_SIBLING stopped on the first level6 child;
                                                            // PARENT returns to its level5 element.
                                                            vn.toElement(VTDNav.PARENT);
                                                        }
                                                        if (totalLevel11Elements != countLevel11Elements)
                                                        {
                                                            return false;
                                                        }
                                                        countLevel10Elements++;
                                                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                                                    vn.toElement(VTDNav.PARENT);
                                                }
                                                if (totalLevel10Elements != countLevel10Elements)
                                                {
                                                    return false;
                                                }
                                                countLevel9Elements++;
                                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                                            vn.toElement(VTDNav.PARENT);
                                        }
                                        if (totalLevel9Elements != countLevel9Elements)
                                        {
                                            return false;
                                        }
                                        countLevel8Elements++;
                                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                                    vn.toElement(VTDNav.PARENT);
                                }
                                if (totalLevel8Elements != countLevel8Elements)
                                {
                                    return false;
                                }
                                countLevel7Elements++;
                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                            vn.toElement(VTDNav.PARENT);
                        }
                        if (totalLevel7Elements != countLevel7Elements)
                        {
                            return false;
                        }
                        countLevel1Elements++;
                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                }
                // Passes only when the backward count of level1 elements also matches the root's
                // attr.
                if (countLevel1Elements != totalLevel1Elements)
                {
                    return false;
                }
                return true;
            }
            catch (ParseException e)
            {
                System.Console.WriteLine("ParserException: " + e);
                return false;
            }
            catch (NavException ne)
            {
                System.Console.WriteLine("NavException:" + ne);
                return false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("other exceptions");
                return false;
            }
        }

        /// <summary>
        /// Parses a fixed file with ignored whitespace kept as tokens and prints the string value
        /// of the whole document. A file that does not parse prints nothing.
        /// </summary>
        public static void testXPathString()
        {
            // No try block: an exception from the parse or the XPath call reaches Main, which
            // calls this first, so it would stop the run before any file batch starts.
            VTDGen vg = new VTDGen();
            vg.enableIgnoredWhiteSpace(true);
            if (!vg.parseFile("c:\\xml\\cdata2.xml",true))
            {
                return;
            }
            VTDNav vn = vg.getNav();
            AutoPilot ap = new AutoPilot(vn);
            ap.selectXPath("/");
            // Under XPath rules the string value of the document node is the concatenation of all
            // its text descendants in document order.
            System.Console.WriteLine(ap.evalXPathToString());
        }

        /// <summary>
        /// Runs testXPathString, then three batches of 200 files each: nav_0 to nav_39 through the
        /// axis and text count runner, nav_40 to nav_79 through the namespace tree runner, and ap_0
        /// to ap_39 through the element iteration runner. Every test these runners call catches its
        /// own exceptions, so one bad file prints a failed line and the batch goes on.
        /// </summary>
        public static void Main(string[] args)
        {

            testXPathString();
            for (int i = 0; i < 40; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    // File name from i and j: i = 3, j = 2 gives nav_3_2.xml. The runner adds its
                    // directory in front.
                    runAxisAndTextCountTests("nav_" + i + "_" + j + ".xml");
                }
            }

            for (int i = 40; i < 80; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    // Same naming for i from 40 to 79, so this batch reads nav_40_0.xml through
                    // nav_79_4.xml from the namespace runner's directory.
                    runNamespaceTreeTests("nav_" + i + "_" + j + ".xml");
                }
            }

            for (int i = 0; i < 40; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    // The ap_ files use the same i and j scheme with i from 0 to 39.
                    runElementIterationTests("ap_" + i + "_" + j + ".xml");
                }
            }
        }

        public static bool testAxisPartition(String s, int depth)
        {
            
            try
            {
                VTDGen vg = new VTDGen();
                // Cache depth comes from the runner, which calls this test with 3 and then 5 on
                // the same file.
                vg.selectLcDepth(depth);
                if (!vg.parseFile(s, true))
                {
                    return false;
                }

                VTDNav vn = vg.getNav();
                // Stays -1 when the count below is not taken. ap13 then compares with -1, which no
                // count sum can equal, so the first node any loop visits fails the test.
                int h = -1;

                AutoPilot pilot1 = new AutoPilot(vn);
                // Selects the root element. Evaluating it moves the shared navigator onto the
                // match, which is the position ap's count expression is then evaluated from.
                pilot1.selectXPath("/*");

                AutoPilot ap = new AutoPilot(vn);
                // Worked example under XPath rules: in <a><b/>t</a> the nodes are the document
                // node, a, b and the text t. From b: 2 ancestors, 0 descendants, 1 following, 0
                // preceding, 1 self, total 4. From a: 1, 2, 0, 0, 1, again 4.
                ap.selectXPath("count(ancestor::node())+count(descendant::node())+count(following::node())+count(preceding::node())+count(self::node())");

                // The count is taken only when evalXPath returns something other than 0; a result
                // of exactly 0 leaves h at -1.
                if (pilot1.evalXPath() != 0)
                {
                    // evalXPathToNumber returns a double; a count sum is a whole number, so the
                    // cast to int loses nothing.
                    h = (int)ap.evalXPathToNumber();
                }
                // Clears ap's evaluation state after the single number evaluation.
                ap.resetXPath();

                System.Console.WriteLine("h==>" + h);

                AutoPilot ap1 = new AutoPilot(vn);
                // By XPath rules the root node has no preceding or following nodes, so the loops
                // driven by ap1 and ap2 are expected to visit nothing.
                ap1.selectXPath("/preceding::node()");

                AutoPilot ap2 = new AutoPilot(vn);
                ap2.selectXPath("/following::node()");

                AutoPilot ap3 = new AutoPilot(vn);
                // //descendant::node() reaches every node below the document node, while
                // /descendant-or-self::node() on ap4 also includes the document node itself.
                ap3.selectXPath("//descendant::node()");

                AutoPilot ap4 = new AutoPilot(vn);
                ap4.selectXPath("/descendant-or-self::node()");

                AutoPilot ap5 = new AutoPilot(vn);
                // The trailing /node() step on ap5, ap6, ap11 and ap12 selects the children of
                // each node the first step reaches, so the same nodes are also reached as child
                // steps.
                ap5.selectXPath("/descendant-or-self::node()/node()");

                AutoPilot ap6 = new AutoPilot(vn);
                ap6.selectXPath("/descendant::node()/node()");

                AutoPilot ap7 = new AutoPilot(vn);
                // ap7 to ap12 repeat the same axis and step patterns with * so that only elements
                // are selected.
                ap7.selectXPath("/preceding::*");

                AutoPilot ap8 = new AutoPilot(vn);
                ap8.selectXPath("/following::*");

                AutoPilot ap9 = new AutoPilot(vn);
                ap9.selectXPath("//descendant::*");

                AutoPilot ap10 = new AutoPilot(vn);
                ap10.selectXPath("/descendant-or-self::*");

                AutoPilot ap11 = new AutoPilot(vn);
                ap11.selectXPath("/descendant-or-self::*/node()");

                AutoPilot ap12 = new AutoPilot(vn);
                ap12.selectXPath("/descendant::*/node()");

                AutoPilot ap13 = new AutoPilot(vn);
                // The expected total is pasted into the expression as text: h = 57 gives
                // ...+count(self::node())=57, so ap13 is a per-node boolean test against the value
                // taken at the root element.
                ap13.selectXPath("count(ancestor::node())+count(descendant::node())+count(following::node())+count(preceding::node())+count(self::node())=" + h);

                AutoPilot ap14 = new AutoPilot(vn);
                ap14.selectXPath("count(ancestor::node())");

                AutoPilot ap15 = new AutoPilot(vn);
                ap15.selectXPath("count(descendant::node())");

                AutoPilot ap16 = new AutoPilot(vn);
                ap16.selectXPath("count(following::node())");

                AutoPilot ap17 = new AutoPilot(vn);
                ap17.selectXPath("count(preceding::node())");

                AutoPilot ap18 = new AutoPilot(vn);
                ap18.selectXPath("count(self::node())");

                // Each loop drives one pilot over its node set. evalXPath moves the shared
                // navigator to the node, and both verifyNodeCorrectness and ap13 act on that
                // current position.
                while (ap1.evalXPath() != -1)
                {
                    // A false result from the navigator's verifyNodeCorrectness fails the test
                    // before the count sum is compared.
                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    // The axis sum from this node must equal h; an axis that missed or repeated a
                    // node would change the sum. Example: with h = 4 in the document above, a node
                    // summing to 5 returns false.
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                // Second set; by XPath rules it is empty, like the first, so only the library's
                // result decides whether any node is checked.
                while (ap2.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                // Every node below the document node gets the per-node check here.
                while (ap3.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                // Same nodes as above plus the document node itself, where ancestor, following and
                // preceding are all empty.
                while (ap4.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                while (ap5.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                // Progress line between the node() loops and the element loops; it has no effect
                // on the result.
                System.Console.WriteLine("testing...");

                // Child nodes of every descendant, reached through a second location step.
                while (ap6.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                // Element-only sets from here on: every element must give the same total h as the
                // nodes checked above.
                while (ap7.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                while (ap8.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                // All elements below the document node.
                while (ap9.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                // Every element, reached through descendant-or-self from the root.
                while (ap10.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                // Children of every element, including text and other non-element nodes, since the
                // last step is node().
                while (ap11.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }

                while (ap12.evalXPath() != -1)
                {

                    if (!vn.verifyNodeCorrectness())
                    {
                        return false;
                    }
                    if (!ap13.evalXPathToBoolean())
                    {
                        return false;
                    }
                }
                // Reached only when every node of all twelve sets gave the expected sum and passed
                // verifyNodeCorrectness.
                return true;
            }

            catch (ParseException e)
            {
                System.Console.WriteLine("ParserException: " + e);
                return false;
            }
            catch (NavException ne)
            {
                System.Console.WriteLine("NavException:" + ne);
                return false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("other exceptions");
                return false;
            }
        }

        /// <summary>
        /// Diagnostic run over one fixed file at cache depth 3. It prints h measured as in
        /// testAxisPartition, the following-axis count from the current position, and then the
        /// index of every node from //node() and from /descendant-or-self::node(). The only return
        /// statement returns false, so the result says nothing about pass or fail. A failed parse
        /// skips the printing, and no exception is caught here.
        /// </summary>
        public static bool printAxisCounts()
        {
            VTDGen vg = new VTDGen();
            vg.selectLcDepth(3);
            bool fileStatus = vg.parseFile("c://benchmark_2.7//xml_old2//nav_0_0.xml", true);

    
                if (fileStatus)
                {
                    VTDNav vn = vg.getNav();
                    int i = 0;
                    int h = -1;

                    AutoPilot ap1 = new AutoPilot(vn);
                    ap1.selectXPath("/*");

                    AutoPilot ap2 = new AutoPilot(vn);
                    ap2.selectXPath("count(ancestor::node())+count(descendant::node())+count(following::node())+count(preceding::node())+count(self::node())");

                    if ((i = ap1.evalXPath()) != 0)
                    {
                        h = (int)ap2.evalXPathToNumber();
                    }
                    ap2.resetXPath();

                    System.Console.WriteLine("h==>" + h);

                    AutoPilot ap3 = new AutoPilot(vn);
                    ap3.selectXPath("/preceding::node()");

                    AutoPilot ap4 = new AutoPilot(vn);
                    ap4.selectXPath("/following::node()");

                    AutoPilot ap5 = new AutoPilot(vn);
                    ap5.selectXPath("//descendant::node()");

                    AutoPilot ap6 = new AutoPilot(vn);
                    ap6.selectXPath("/descendant-or-self::node()");

                    AutoPilot ap7 = new AutoPilot(vn);
                    ap7.selectXPath("/descendant-or-self::node()/node()");

                    AutoPilot ap8 = new AutoPilot(vn);
                    ap8.selectXPath("/descendant::node()/node()");

                    AutoPilot ap9 = new AutoPilot(vn);
                    ap9.selectXPath("/preceding::*");

                    AutoPilot ap10 = new AutoPilot(vn);
                    ap10.selectXPath("/following::*");

                    AutoPilot ap11 = new AutoPilot(vn);
                    ap11.selectXPath("//descendant::*");

                    AutoPilot ap12 = new AutoPilot(vn);
                    ap12.selectXPath("/descendant-or-self::*");

                    AutoPilot ap13 = new AutoPilot(vn);
                    ap13.selectXPath("/descendant-or-self::*/node()");

                    AutoPilot ap14 = new AutoPilot(vn);
                    ap14.selectXPath("/descendant::*/node()");

                    AutoPilot ap15 = new AutoPilot(vn);
                    ap15.selectXPath("count(ancestor::node())+count(descendant::node())+count(following::node())+count(preceding::node())+count(self::node())=" + h);

                    AutoPilot ap16 = new AutoPilot(vn);
                    ap16.selectXPath("count(ancestor::node())");

                    AutoPilot ap17 = new AutoPilot(vn);
                    ap17.selectXPath("count(descendant::node())");

                    AutoPilot ap18 = new AutoPilot(vn);
                    ap18.selectXPath("count(following::node())");

                    AutoPilot ap19 = new AutoPilot(vn);
                    ap19.selectXPath("count(preceding::node())");

                    AutoPilot ap20 = new AutoPilot(vn);
                    ap20.selectXPath("count(self::node())");

                    // ap18 counts from wherever the cursor was left by the ap1 and ap2 evaluations
                    // above.
                    System.Console.WriteLine("count(following::node())====="+ap18.evalXPathToNumber());

                    AutoPilot ap21 = new AutoPilot(vn);
                    ap21.selectXPath("//node()");

                    // For each node prints getCurrentIndex after evalXPath has moved the cursor,
                    // so the printed index can be set against the returned i; index 103 gets an
                    // extra marker line.
                    while ((i = ap21.evalXPath()) != -1)
                    {
                        if ( i == 103)
                        {
                            System.Console.WriteLine("103");
                        }
                        System.Console.WriteLine(" currrent index "+vn.getCurrentIndex());
                    }

                    // A second listing through ap6, whose set also includes the document node.
                    while ((i = ap6.evalXPath()) != -1)
                    {
                        if (i == 103)
                        {
                            System.Console.WriteLine("103");
                        }
                        System.Console.WriteLine(" current Index ===="+ vn.getCurrentIndex());
                    }
                }
            
            return false;
        }
        /// <summary>
        /// Parses a fixed file at cache depth 5, compiles a nested-predicate XPath, prints the
        /// expression text, then lists every result with its next token, depth, index and type, and
        /// finally prints the result count. A failed parse prints nothing, and no exception is
        /// caught.
        /// </summary>
        public static void printNestedPredicate()
        {
            VTDGen vg = new VTDGen();
            vg.selectLcDepth(5);
            bool fileStatus = vg.parseFile("c://xml//test22.xml", true);

            if (fileStatus)
            {
                VTDNav vn = vg.getNav();

                AutoPilot ap = new AutoPilot(vn);

                ap.selectXPath("//SiteInformation[TargetName/@Value!=//SiteInformation[1]/TargetName/@Value][1]/TargetName/@Value");
                // Selects BottomCD/@Value under each CDResults whose great-grandparent's
                // TargetName/@Value equals the name held by the first SiteInformation whose name
                // differs both from the first site's name and from the first name that differs
                // from it, which is the third distinct target name in document order.
                ap.selectXPath("//CDResults[../../../TargetName/@Value=//SiteInformation[TargetName/@Value!=//SiteInformation[1]/TargetName/@Value and  TargetName/@Value!=//SiteInformation[TargetName/@Value!=//SiteInformation[1]/TargetName/@Value][1]/TargetName/@Value][1]/TargetName/@Value]/BottomCD/@Value");

                // getExprString prints the expression the pilot compiled, so the grouping of the
                // nested predicates can be seen in the output.
                System.Console.WriteLine(" expr---> " + ap.getExprString());
                int i;
                i = -1;
                int count;
                count = 0;
                System.Console.WriteLine("ok");
                // Every result index is printed with the token right after it; count ends as the
                // number of results.
                while ((i = ap.evalXPath()) != -1)
                {

                    String s;
                    // Results are token indexes. For the @Value step each result is an attribute
                    // name token, so it is labelled leaf; only an element result would be a
                    // starting tag.
                    if (vn.getTokenType(i) == VTDNav.TOKEN_STARTING_TAG)
                    {
                        s = " starting tag";
                    }
                    else
                    {
                        s = " leaf";
                    }
                    // Prints token i + 1 and its depth. For an attribute result i is the name
                    // token and i + 1 is its value, which is why the value is read there.
                    System.Console.WriteLine(vn.toString(i + 1) + "    depth ==> " + vn.getTokenDepth(i + 1) + " index ==>" + i + " type ==>" + s);
                    count++;
                }
                System.Console.WriteLine("==== \n size is ==> " + count);
            }
        }

        /// <summary>
        /// Runs testNamespaceTree and testIndexNamespaceTree on one file, each with location cache
        /// depths 3 and 5. Every result prints "passed!" or "failed!" with the same text, so output
        /// lines only tell the runs apart by their order.
        /// </summary>
        public static void runNamespaceTreeTests(String fileName)
        {
            // Files come from the xml directory, not xml_old2 as in runAxisAndTextCountTests; the
            // name passed in, such as nav_40_0.xml, is appended as is.
            String x = "c://benchmark_2.7//xml//" + fileName;
     
            if (testNamespaceTree(x, 3))
            {
                System.Console.WriteLine(x + " passed!");
            }
            else
            {
                System.Console.WriteLine(x + " failed!");
            }

            // testIndexNamespaceTree writes tmp.vxl before reading it back, so each of its two
            // calls replaces the index the other wrote.
            if (testIndexNamespaceTree(x, 3))
            {
                System.Console.WriteLine(x + " passed!");
            }
            else
            {
                System.Console.WriteLine(x + " failed!");
            }

            if (testNamespaceTree(x, 5))
            {
                System.Console.WriteLine(x + " passed!");
            }
            else
            {
                System.Console.WriteLine(x + " failed!");
            }

            if (testIndexNamespaceTree(x, 5))
            {
                System.Console.WriteLine(x + " passed!");
            }
            else
            {
                System.Console.WriteLine(x + " failed!");
            }
        }

        /// <summary>
        /// Runs testAxisPartition and testTextCount on one file at depths 3 and 5. testTextCount
        /// ignores its depth argument, so both of its runs parse the same way.
        /// </summary>
        public static void runAxisAndTextCountTests(String fileName)
        {

            // Reads from xml_old2, the same directory printAxisCounts uses. The test4 and test5
            // labels tell the axis test apart from the text count test in the output.
            String x = "c://benchmark_2.7//xml_old2//" + fileName;
            if (testAxisPartition(x, 3))
            {
                System.Console.WriteLine(x + " passed! test4");
            }
            else
            {
                System.Console.WriteLine(x + " failed test4");
            }

            // Same file at cache depth 5; the axis sums must agree with the depth 3 run.
            if (testAxisPartition(x, 5))
            {
                System.Console.WriteLine(x + " passed! test4");
            }
            else
            {
                System.Console.WriteLine(x + " failed test4");
            }

            if (testTextCount(x, 3))
            {
                System.Console.WriteLine(x + " passed! test5");
            }
            else
            {
                System.Console.WriteLine(x + " failed test5");
            }

            if (testTextCount(x, 5))
            {
                System.Console.WriteLine(x + " passed! test5");
            }
            else
            {
                System.Console.WriteLine(x + " failed test5");
            }
           
        }

        /// <summary>
        /// Builds a one-element document from ASCII bytes, parses it with namespaces on, inserts
        /// the text "text" after the head of the element under the cursor, which after getNav is
        /// the root a, and writes the result to a fixed file. The declaration names ascii, which
        /// matches the bytes handed to setDoc. Nothing here catches exceptions.
        /// </summary>
        public static void insertTextAfterHead()
        {
            VTDGen vtdGen = new VTDGen();
            System.Text.Encoding ascii = System.Text.Encoding.ASCII;
            string linux_xml_header = "<?xml version='1.0' encoding='ascii'?><a/>";
            vtdGen.setDoc(ascii.GetBytes(linux_xml_header));
            // parse works on the bytes given to setDoc; it must follow setDoc and precede getNav.
            vtdGen.parse(true);
            VTDNav vn = vtdGen.getNav();
            XMLModifier xm = new XMLModifier(vn);
            xm.insertAfterHead("text");
            // The insertion is only recorded on the modifier; output applies it while writing the
            // new file.
            xm.output("c:/xml/t1111.xml");
        }

        /// <summary>
        /// Feeds a fixed list of small documents to one reused VTDGen, each as ASCII bytes and then
        /// as UTF-16LE and UTF-16BE bytes behind a matching encoding declaration, and prints per
        /// parse whether the outcome fits the case. A case that should be rejected prints ok from
        /// its ParseException handler and failed if parse returns; an accepted case does the
        /// reverse. count numbers cases from 1, so output runs test1 to test21 with three lines per
        /// case. Any other exception prints failed.
        /// </summary>
        public static void checkNamespaceDeclarations()
        {
            VTDGen vtdGen = new VTDGen();
            System.Text.Encoding ascii = System.Text.Encoding.ASCII;
            // Encoding.GetBytes adds no byte order mark, so the UTF-16 documents below must be
            // recognised from their first bytes and the declaration alone.
            System.Text.Encoding utf16be = System.Text.Encoding.BigEndianUnicode;
            System.Text.Encoding utf16le = System.Text.Encoding.Unicode;
            string s;
            // Each declaration is prepended to the case text before encoding: XML_header + s gives
            // <?xml version='1.0' encoding='utf-16le'?><a xmlns=''>..., two bytes per character in
            // the named byte order.
            string XML_header = "<?xml version='1.0' encoding='utf-16le'?>";
            string XML_header2 = "<?xml version='1.0' encoding='utf-16be'?>";
            int count = 1;
            
            // Unlike later cases, all three encodings of test1 share one try block, so an
            // exception in the ASCII parse skips both UTF-16 parses and prints a single failed
            // line.
            try
            {
                // Default namespace set to empty on the outer a and to a single space on the inner
                // one; both are expected to parse.
                s = "<a xmlns=''> <a xmlns=' '/></a>";
                System.Console.WriteLine(s);
                // The same VTDGen takes a new document through setDoc before each parse, so no
                // earlier document is kept between cases.
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");

                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed" + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // Binding the default namespace to the reserved xml namespace name is expected to be
            // rejected; ok is printed from the ParseException handler.
            s = "<a xmlns='http://www.w3.org/XML/1998/namespace'/>";
            // count rises once per case, before its three parses, so all three print the same
            // number, here test2.
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                // Any exception that is not a ParseException counts as failed whatever the case
                // expects.
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // Default namespace bound to the reserved xmlns namespace name, expected to be
            // rejected as test3.
            s = "<a xmlns='http://www.w3.org/2000/xmlns/'/>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // The same name with a trailing space is a different string, so it is expected to
            // parse as test4.
            s = "<a xmlns='http://www.w3.org/2000/xmlns/ '/>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
                
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // A prefixed declaration with an empty value is expected to be rejected (test5); under
            // XML Namespaces 1.0 an empty value is allowed only for the default namespace.
            s = "<a xmlns:abc=''/>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // Prefix abc bound to a single space and used by the element that declares it;
            // expected to parse as test6.
            s = "<abc:a xmlns:abc=' ' />";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // The xml prefix is bound without any declaration, so an element named with it is
            // expected to parse as test7; abc is declared but not used.
            s = "<xml:a xmlns:abc=' ' />";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");

            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // Names may not use the xmlns prefix, so this element is expected to be rejected as
            // test8.
            s = "<xmlns:a abc=' ' />";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // Attributes with the xml prefix need no declaration. This case is run twice more
            // below with the same outcome expected.
            s = "<a xml:abc=' ' />";
            // This is test9; the repeats below are test10 and test12.
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // test10, first repeat of the xml:abc attribute case.
            s = "<a xml:abc=' ' />";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // Prefix abc names the element but is never declared, so the parse is expected to fail
            // as test11; the xml attribute needs no declaration and does not change that.
            s = "<abc:a xml:abcd=' '>  </abc:a>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // test12, second repeat of the xml:abc attribute case.
            s = "<a xml:abc=' ' />";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // test13 repeats test11 with the same expected rejection.
            s = "<abc:a xml:abcd=' '>  </abc:a>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // abc is declared on the root and stays in scope for the nested abc:abc inside the
            // unprefixed a, so this is expected to parse as test14.
            s = "<abc:a xmlns:abc=' '> <a> <abc:abc/></a> </abc:a>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // Both prefixes map to the same URI '--', so abc:a and cde:a on one element share an
            // expanded name. Such duplicate attributes are expected to be rejected as test15.
            s = "<abc:a xmlns:abc='--' xmlns:cde='--' abc:a='' cde:a=''> <a> <abc:abc/></a> </abc:a>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed  " + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok  " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed" + e);
            }

            // Same bindings, but cde:a sits on the root and abc:a on the nested element, so no
            // single element holds the pair; expected to parse as test16.
            s = "<abc:a xmlns:abc='--' xmlns:cde='--' cde:a=''> <a> <abc:abc abc:a='' /></a> </abc:a>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " ok ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }

            // The character references make both URIs expand to '--', the value the lookups below
            // pass. Besides parsing, this case (test17) moves the navigator and checks a
            // namespace-aware element and attribute lookup, so ok needs both steps to succeed.
            s = "<abc:a xmlns:abc='&#45;-' xmlns:cde='-&#45;' cde:a=''><a> <abc:abc xmlns:kge=' ' abc:a='' /><b cde:a=''> </b></a> <cde:ggg/></abc:a>";
            count++;
            System.Console.WriteLine(s);
            // Declared outside the try blocks; each encoding assigns it the navigator of its own
            // parse.
            VTDNav vn =null;

            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                vn = vtdGen.getNav();
                // Moves toward the parent in the P direction; the bool result is not checked, and
                // the lookup below starts from wherever the cursor then is.
                vn.toElement(VTDNav.P);
                // ok only if toElementNS in the FC direction finds an element with URI '--' and
                // local name a, and that element has an attribute with URI '--' and local name a.
                // The && skips hasAttrNS when the move fails.
                if (vn.toElementNS(VTDNav.FC, "--", "a") && vn.hasAttrNS("--", "a"))
                {
                    System.Console.WriteLine("test" + (count) + " ok ");
                }
                else
                {
                    System.Console.WriteLine("test" + (count) + " failed");
                }
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }


            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                vn = vtdGen.getNav();
                vn.toElement(VTDNav.P);
                if (vn.toElementNS(VTDNav.FC, "--", "a") && vn.hasAttrNS("--", "a"))
                {
                    System.Console.WriteLine("test" + (count) + " ok ");
                }
                else
                {
                    System.Console.WriteLine("test" + (count) + " failed");
                }
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));
                vtdGen.parse(true);
                vn = vtdGen.getNav();
                vn.toElement(VTDNav.P);
                if (vn.toElementNS(VTDNav.FC, "--", "a") && vn.hasAttrNS("--", "a"))
                {
                    System.Console.WriteLine("test" + (count) + " ok ");
                }
                else
                {
                    System.Console.WriteLine("test" + (count) + " failed");
                }
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " failed " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }

            // Declaring the xmlns prefix itself is expected to be rejected as test18; the
            // element's abc prefix is also undeclared.
            s = "<abc:a xmlns:xmlns=' ' />";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }

            // ns1 is declared on b in the first branch, but ns1:a is an attribute on a later
            // sibling outside that scope, so rejection is expected as test19. Only the ASCII lines
            // begin with a newline.
            s = "<a><d><c><b  xmlns:ns1=' '> </b></c></d><a ns1:a=''/></a>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("\ntest" + (count) + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("\ntest" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("\ntest" + (count) + " failed " + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }

            // Same scope case as test19, with the undeclared prefix on the element name instead of
            // an attribute (test20).
            s = "<a><d><c><b  xmlns:ns1=' '> </b></c></d><ns1:a a=''/></a>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + (count) + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }

            // ns1 is declared on d and again on b inside it; both scopes close before the final
            // ns1:a, which is expected to be rejected as test21.
            s = "<a><d xmlns:ns1=' '><c ><b xmlns:ns1=' '> </b></c></d><d/><ns1:a a=''/></a>";
            count++;
            System.Console.WriteLine(s);
            try
            {
                vtdGen.setDoc(ascii.GetBytes(s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + (count) + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }

            try
            {

                vtdGen.setDoc(utf16le.GetBytes(XML_header + s));
                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }
            try
            {
                vtdGen.setDoc(utf16be.GetBytes(XML_header2 + s));

                vtdGen.parse(true);
                System.Console.WriteLine("test" + count + " failed ");
            }
            catch (ParseException pe)
            {
                System.Console.WriteLine("test" + (count) + " ok " + pe);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("test" + (count) + " failed " + e);
            }
        }

        /// <summary>
        /// Runs testElementIteration and testIndexElementIteration on one file at depths 3 and 5.
        /// Like runNamespaceTreeTests, the passed and failed lines do not name which test produced
        /// them.
        /// </summary>
        public static void runElementIterationTests(String fileName)
        {
            // Reads ap_ files from the same xml directory as runNamespaceTreeTests; both index
            // variants here also rewrite tmp.vxl.
            String x = "c://benchmark_2.7//xml//" + fileName;

            if (testElementIteration(x, 3))
            {
                System.Console.WriteLine(x + " passed!");
            }
            else
            {
                System.Console.WriteLine(x + " failed!");
            }

            if (testIndexElementIteration(x, 3))
            {
                System.Console.WriteLine(x + " passed!");
            }
            else
            {
                System.Console.WriteLine(x + " failed!");
            }

            if (testElementIteration(x, 5))
            {
                System.Console.WriteLine(x + " passed!");
            }
            else
            {
                System.Console.WriteLine(x + " failed!");
            }

            if (testIndexElementIteration(x, 5))
            {
                System.Console.WriteLine(x + " passed!");
            }
            else
            {
                System.Console.WriteLine(x + " failed!");
            }
        }
        public static bool testRecoverNode(String s, int depth)
        {
            try {
                VTDGen vg = new VTDGen();
                // gt1 collects the chosen token indexes, cs the states sampled during the walk, rs
                // the states sampled after each recoverNode. sampleState appends to whichever
                // buffer it is given.
                FastIntBuffer gt1 = new FastIntBuffer();
                FastIntBuffer cs = new FastIntBuffer();
                FastIntBuffer rs = new FastIntBuffer();

                vg.selectLcDepth(depth);
                if (!vg.parseFile(s, true))
                {
                    return false;
                }

                VTDNav vn = vg.getNav();
                AutoPilot ap = new AutoPilot(vn);
                // The union yields every element and every attribute in document order, attributes
                // by their name token index.
                ap.selectXPath("//*|//@*");
                int i=-1;
                int count0 = 0;
                while ((i = ap.evalXPath()) != -1)
                {
                    // Keeps results at odd positions only: for results at indexes 0, 3, 5 and 8,
                    // count0 runs 0 to 3, so gt1 gets 3 and 8.
                    if ((count0 &1) != 0)
                    {
                        gt1.append(i);
                        // Sampled while the pilot holds the cursor on the node, before the next
                        // evalXPath moves it.
                        vn.sampleState(cs);
                    }
                    count0++;
                }

                int count1, count2;
                for (count1 = 0; count1 < gt1.size(); count1++)
                {
                    // States are appended in the same order as in cs, so the two buffers can be
                    // compared position by position.
                    vn.recoverNode(gt1.intAt(count1));
                    vn.sampleState(rs);
                }


                // A length difference already fails. Checking it first also keeps intAt within
                // range in the loop below.
                if (cs.size() != rs.size())
                {
                    return false;
                }

                for (count2 = 0; count2 < cs.size(); count2++)
                {
                    if (cs.intAt(count2) != rs.intAt(count2))
                    {
                        return false; // the two don't match
                    }
                }
                return true;
            } catch (ParseException e) {
                System.Console.WriteLine("ParserException: " + e);
                return false;
            } catch (NavException ne) {
                System.Console.WriteLine("NavException:" + ne);
                return false;
            } catch (Exception e) {
                System.Console.WriteLine("other exceptions");
                return false;
            }
        }

        /// <summary>
        /// Same forward and reverse counting as CheckTreeStructure, but every element at depth N is
        /// checked by namespace: its URI and local name must both be levelN, and it must not match
        /// URI top with that local name. Level6 elements must have no element children. No bookmark
        /// or stack round trips are made, and names are checked in both passes.
        /// </summary>
        public static bool testNamespaceTree(String s,  int d)
        {
            try
            {
                VTDGen vg = new VTDGen();
                int i,
                    t;

                vg.selectLcDepth(d);
                if (!vg.parseFile(s, true))
                {
                    return false;
                }
                VTDNav vn = vg.getNav();
                // Root attr read where getNav leaves the cursor, the expected number of level1
                // elements.
                int totalLevel1Elements = vn.parseInt(vn.getAttrVal("attr"));
                int countLevel1Elements = 0;
                int countLevel2Elements;
                int countLevel3Elements;
                int countLevel4Elements;
                int countLevel5Elements;
                int countLevel6Elements;
                int totalLevel2Elements;
                int totalLevel3Elements;
                int totalLevel4Elements;
                int totalLevel5Elements;
                int totalLevel6Elements;

                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        // matchElementNS takes the namespace URI first and the local name second,
                        // so any prefix passes as long as it resolves to the URI level1.
                        if (!vn.matchElementNS("level1", "level1"))
                        {
                            return false;
                        }
                        // Fails on an element whose namespace resolves to top with local name
                        // level1.
                        if (vn.matchElementNS("top", "level1"))
                        {
                            return false;
                        }

                        totalLevel2Elements = vn.parseInt(vn.getAttrVal("attr"));
                        countLevel2Elements = 0;
                        // No child element leaves the level2 count at 0, so only an attr of 0
                        // passes after the block.
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                if (!vn.matchElementNS("level2", "level2"))
                                {
                                    return false; 
                                }
                                if (vn.matchElementNS("top", "level2"))
                                {
                                    return false; 
                                }

                                totalLevel3Elements = vn.parseInt(vn.getAttrVal("attr"));
                                countLevel3Elements = 0;
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        if (!vn.matchElementNS("level3", "level3"))
                                        {
                                            return false;
                                        }
                                        if (vn.matchElementNS("top", "level3"))
                                        {
                                            return false;
                                        }

                                        totalLevel4Elements = vn.parseInt(vn.getAttrVal("attr"));
                                        countLevel4Elements = 0;
                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                        {
                                            do
                                            {
                                                if (!vn.matchElementNS("level4", "level4"))
                                                {
                                                    return false;
                                                }
                                                if (vn.matchElementNS("top", "level4"))
                                                {
                                                    return false; 
                                                }

                                                totalLevel5Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                countLevel5Elements = 0;
                                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                                {
                                                    do
                                                    {
                                                        if (!vn.matchElementNS("level5", "level5"))
                                                        {
                                                            return false;
                                                        }
                                                        if (vn.matchElementNS("top", "level5"))
                                                        {
                                                            return false;
                                                        }

                                                        totalLevel6Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                        countLevel6Elements = 0;

                                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                                        {
                                                            do
                                                            {
                                                                if (!vn.matchElementNS("level6", "level6"))
                                                                {
                                                                    return false;
                                                                }
                                                                if (vn.matchElementNS("top", "level6"))
                                                                {
                                                                    return false; 
                                                                }

                                                                t = vn.parseInt(vn.getAttrVal("attr"));
                                                                int counter = 0;
                                                                // Any element child of a level6 element makes
                                                                // counter at least 1, which fails the next check.
                                                                // The comparison with t is made only inside this
                                                                // block, so a childless level6 element passes
                                                                // whatever its attr holds.
                                                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                                                {
                                                                    do
                                                                    {
                                                                        counter ++;
                                                                    } while (vn.toElement(VTDNav.NS));
                                                                    // Back from the child to the level6 element before
                                                                    // counter is tested; with children present the
                                                                    // method then returns false.
                                                                    vn.toElement(VTDNav.P);
                                                                    if (counter != 0)
                                                                    {
                                                                        return false;
                                                                    }

                                                                    if (counter != t)
                                                                    {
                                                                        return false;
                                                                    }

                                                                }
                                                                countLevel6Elements++;
                                                            } while (vn.toElement(VTDNav.NS));
                                                            // P, the parent direction, returns from the last
                                                            // level6 sibling to its level5 element.
                                                            vn.toElement(VTDNav.P);
                                                        }
                                                        // Example: a level5 element with attr 2 and two
                                                        // childless level6 children in namespace level6
                                                        // passes; a third such child returns false.
                                                        if (totalLevel6Elements != countLevel6Elements)
                                                        {
                                                            return false;
                                                        }

                                                        countLevel5Elements++;
                                                    } while (vn.toElement(VTDNav.NS));
                                                    vn.toElement(VTDNav.P);
                                                }
                                                if (totalLevel5Elements != countLevel5Elements)
                                                {
                                                    return false;
                                                }

                                                countLevel4Elements++;
                                            } while (vn.toElement(VTDNav.NS));
                                            // Climbs from the last level4 element to its level3
                                            // parent.
                                            vn.toElement(VTDNav.P);
                                        }
                                        if (totalLevel4Elements != countLevel4Elements)
                                        {
                                            return false;
                                        }

                                        countLevel3Elements++;
                                    } while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.P);
                                }
                                if (totalLevel3Elements != countLevel3Elements)
                                {
                                    return false;
                                }

                                countLevel2Elements++;
                            } while (vn.toElement(VTDNav.NS));
                            // Climbs from the last level2 element to its level1 parent so the
                            // outer NS move continues among level1 elements.
                            vn.toElement(VTDNav.P);
                        }
                        if (totalLevel2Elements != countLevel2Elements)
                        {
                            return false;
                        }

                        countLevel1Elements++;
                    } while (vn.toElement(VTDNav.NS));
                }
                // First pass result: the number of level1 elements must equal the root's attr.
                if (countLevel1Elements != totalLevel1Elements)
                {
                    return false;
                }

                // Reverse pass with the same namespace checks, using LAST_CHILD and PREV_SIBLING,
                // so namespace lookups are also run while moving backward through siblings.
                vn.toElement(VTDNav.ROOT);
                totalLevel1Elements = vn.parseInt(vn.getAttrVal("attr"));
                countLevel1Elements = 0;
                int countLevel7Elements;
                int countLevel8Elements;
                int countLevel9Elements;
                int countLevel10Elements;
                int countLevel11Elements;
                int totalLevel7Elements;
                int totalLevel8Elements;
                int totalLevel9Elements;
                int totalLevel10Elements;
                int totalLevel11Elements;

                if (vn.toElement(VTDNav.LAST_CHILD))
                {
                    do
                    {
                        if (!vn.matchElementNS("level1", "level1"))
                        {
                            return false;
                        }
                        if (vn.matchElementNS("top", "level1"))
                        {
                            return false;
                        }

                        // Level7 to Level11 hold, in turn, the child counts of level1 to level5
                        // elements in this pass.
                        totalLevel7Elements = vn.parseInt(vn.getAttrVal("attr"));
                        countLevel7Elements = 0;
                        if (vn.toElement(VTDNav.LAST_CHILD))
                        {
                            do
                            {
                                if (!vn.matchElementNS("level2", "level2"))
                                {
                                    return false; 
                                }
                                if (vn.matchElementNS("top", "level2"))
                                {
                                    return false; 
                                }

                                totalLevel8Elements = vn.parseInt(vn.getAttrVal("attr"));
                                countLevel8Elements = 0;
                                if (vn.toElement(VTDNav.LAST_CHILD))
                                {
                                    do
                                    {
                                        if (!vn.matchElementNS("level3", "level3"))
                                        {
                                            return false;
                                        }
                                        if (vn.matchElementNS("top", "level3"))
                                        {
                                            return false;
                                        }

                                        totalLevel9Elements = vn.parseInt(vn.getAttrVal("attr"));
                                        countLevel9Elements = 0;
                                        if (vn.toElement(VTDNav.LAST_CHILD))
                                        {
                                            do
                                            {
                                                if (!vn.matchElementNS("level4", "level4"))
                                                {
                                                    return false;
                                                }
                                                if (vn.matchElementNS("top", "level4"))
                                                {
                                                    return false;
                                                }

                                                totalLevel10Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                countLevel10Elements = 0;
                                                if (vn.toElement(VTDNav.LAST_CHILD))
                                                {
                                                    do
                                                    {
                                                        if (!vn.matchElementNS("level5", "level5"))
                                                        {
                                                            return false;
                                                        }
                                                        if (vn.matchElementNS("top", "level5"))
                                                        {
                                                            return false;
                                                        }

                                                        totalLevel11Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                        countLevel11Elements = 0;
                                                        if (vn.toElement(VTDNav.LAST_CHILD))
                                                        {
                                                            do
                                                            {
                                                                if (!vn.matchElementNS("level6", "level6"))
                                                                {
                                                                    return false;
                                                                }
                                                                if (vn.matchElementNS("top", "level6"))
                                                                {
                                                                    return false;
                                                                }

                                                                t = vn.parseInt(vn.getAttrVal("attr"));
                                                                int counter = 0;
                                                                // Same child test in reverse: the last child is
                                                                // found first and PREV_SIBLING counts the rest; any
                                                                // child still fails.
                                                                if (vn.toElement(VTDNav.LAST_CHILD))
                                                                {
                                                                    do
                                                                    {
                                                                        counter++;
                                                                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                                                                    vn.toElement(VTDNav.P);
                                                                    if (counter != 0)
                                                                    {
                                                                        return false;
                                                                    }

                                                                    if (counter != t)
                                                                    {
                                                                        return false;
                                                                    }

                                                                }
                                                                countLevel11Elements++;
                                                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                                                            // PREV_SIBLING stopped on the first level6 child; P
                                                            // returns to its level5 element.
                                                            vn.toElement(VTDNav.P);
                                                        }
                                                        if (totalLevel11Elements != countLevel11Elements)
                                                        {
                                                            return false;
                                                        }
                                                        countLevel10Elements++;
                                                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                                                    vn.toElement(VTDNav.P);
                                                }
                                                if (totalLevel10Elements != countLevel10Elements)
                                                {
                                                    return false;
                                                }
                                                countLevel9Elements++;
                                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                                            vn.toElement(VTDNav.P);
                                        }
                                        if (totalLevel9Elements != countLevel9Elements)
                                        {
                                            return false;
                                        }
                                        countLevel8Elements++;
                                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                                    vn.toElement(VTDNav.P);
                                }
                                if (totalLevel8Elements != countLevel8Elements)
                                {
                                    return false;
                                }
                                countLevel7Elements++;
                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                            vn.toElement(VTDNav.P);
                        }
                        if (totalLevel7Elements != countLevel7Elements)
                        {
                            return false;
                        }
                        countLevel1Elements++;
                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                }
                // Passes only when the backward count of level1 elements also equals the root's
                // attr.
                if (countLevel1Elements != totalLevel1Elements)
                {
                    return false;
                }
                return true;
            }

            catch (ParseException e)
            {
                System.Console.WriteLine("ParserException: " + e);
                return false;
            }
            catch (NavException ne)
            {
                System.Console.WriteLine("NavException:" + ne);
                return false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("other exceptions");
                return false;
            }
        }

        /// <summary>
        /// testNamespaceTree run against a navigator reloaded from "tmp.vxl". It shares that file
        /// with testIndex and testIndexElementIteration.
        /// </summary>
        public static bool testIndexNamespaceTree(String s, int d)
        {
            try
            {
                VTDGen vg = new VTDGen();
                int i,
                    t;

                // Cache depth applies to the parse whose result is written to tmp.vxl.
                vg.selectLcDepth(d);
                if (!vg.parseFile(s, true))
                {
                    return false;
                }
                // Each call overwrites tmp.vxl, and the file is left in place after the method
                // returns.
                vg.writeIndex("tmp.vxl");
                vg = new VTDGen();
                // The navigator comes only from the loaded file, so every namespace lookup below
                // runs on the reloaded data.
                VTDNav vn = vg.loadIndex("tmp.vxl");
                int totalLevel1Elements = vn.parseInt(vn.getAttrVal("attr"));
                int countLevel1Elements = 0;
                int countLevel2Elements;
                int countLevel3Elements;
                int countLevel4Elements;
                int countLevel5Elements;
                int countLevel6Elements;
                int totalLevel2Elements;
                int totalLevel3Elements;
                int totalLevel4Elements;
                int totalLevel5Elements;
                int totalLevel6Elements;
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        // URI and local name must both be level1, as in testNamespaceTree.
                        if (!vn.matchElementNS("level1", "level1"))
                        {
                            return false;
                        }
                        if (vn.matchElementNS("top", "level1"))
                        {
                            return false;
                        }

                        totalLevel2Elements = vn.parseInt(vn.getAttrVal("attr"));
                        countLevel2Elements = 0;
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                if (!vn.matchElementNS("level2", "level2"))
                                {
                                    return false; 
                                }
                                if (vn.matchElementNS("top", "level2"))
                                {
                                    return false; 
                                }

                                totalLevel3Elements = vn.parseInt(vn.getAttrVal("attr"));
                                countLevel3Elements = 0;
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        if (!vn.matchElementNS("level3", "level3"))
                                        {
                                            return false;
                                        }
                                        if (vn.matchElementNS("top", "level3"))
                                        {
                                            return false;
                                        }

                                        totalLevel4Elements = vn.parseInt(vn.getAttrVal("attr"));
                                        countLevel4Elements = 0;
                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                        {
                                            do
                                            {
                                                if (!vn.matchElementNS("level4", "level4"))
                                                {
                                                    return false;
                                                }
                                                if (vn.matchElementNS("top", "level4"))
                                                {
                                                    return false;
                                                }

                                                totalLevel5Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                countLevel5Elements = 0;
                                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                                {
                                                    do
                                                    {
                                                        if (!vn.matchElementNS("level5", "level5"))
                                                        {
                                                            return false;
                                                        }
                                                        if (vn.matchElementNS("top", "level5"))
                                                        {
                                                            return false;
                                                        }

                                                        totalLevel6Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                        countLevel6Elements = 0;
                                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                                        {
                                                            do
                                                            {
                                                                if (!vn.matchElementNS("level6", "level6"))
                                                                {
                                                                    return false;
                                                                }
                                                                if (vn.matchElementNS("top", "level6"))
                                                                {
                                                                    return false;
                                                                }

                                                                t = vn.parseInt(vn.getAttrVal("attr"));
                                                                
                                                                int counter = 0;
                                                                // Any element child of a level6 element fails the
                                                                // test, as in testNamespaceTree.
                                                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                                                {
                                                                    do
                                                                    {
                                                                        counter++;
                                                                    } while (vn.toElement(VTDNav.NS));
                                                                    vn.toElement(VTDNav.P);
                                                                    if (counter != 0)
                                                                    {
                                                                        return false;
                                                                    }

                                                                    if (counter != t)
                                                                    {
                                                                        return false;
                                                                    }

                                                                }
                                                            
                                                                countLevel6Elements++;
                                                            } while (vn.toElement(VTDNav.NS));
                                                            // Parent direction again, back from the last level6
                                                            // sibling to its level5 element.
                                                            vn.toElement(VTDNav.P);
                                                        }
                                                        if (totalLevel6Elements != countLevel6Elements)
                                                        {
                                                            return false;
                                                        }

                                                        countLevel5Elements++;
                                                    } while (vn.toElement(VTDNav.NS));
                                                    vn.toElement(VTDNav.P);
                                                }
                                                if (totalLevel5Elements != countLevel5Elements)
                                                {
                                                    return false;
                                                }

                                                countLevel4Elements++;
                                            } while (vn.toElement(VTDNav.NS));
                                            vn.toElement(VTDNav.P);
                                        }
                                        if (totalLevel4Elements != countLevel4Elements)
                                        {
                                            return false;
                                        }

                                        countLevel3Elements++;
                                    } while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.P);
                                }
                                if (totalLevel3Elements != countLevel3Elements)
                                {
                                    return false;
                                }

                                countLevel2Elements++;
                            } while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.P);
                        }
                        if (totalLevel2Elements != countLevel2Elements)
                        {
                            return false;
                        }

                        countLevel1Elements++;
                    } while (vn.toElement(VTDNav.NS));
                }
                // Forward pass total against the root's attr.
                if (countLevel1Elements != totalLevel1Elements)
                {
                    return false;
                }

                // Reverse pass on the loaded navigator with the same namespace checks.
                vn.toElement(VTDNav.ROOT);
                totalLevel1Elements = vn.parseInt(vn.getAttrVal("attr"));
                countLevel1Elements = 0;
                int countLevel7Elements;
                int countLevel8Elements;
                int countLevel9Elements;
                int countLevel10Elements;
                int countLevel11Elements;
                int totalLevel7Elements;
                int totalLevel8Elements;
                int totalLevel9Elements;
                int totalLevel10Elements;
                int totalLevel11Elements;
                if (vn.toElement(VTDNav.LAST_CHILD))
                {
                    do
                    {
                        if (!vn.matchElementNS("level1", "level1"))
                        {
                            return false;
                        }
                        if (vn.matchElementNS("top", "level1"))
                        {
                            return false;
                        }

                        totalLevel7Elements = vn.parseInt(vn.getAttrVal("attr"));
                        countLevel7Elements = 0;
                        if (vn.toElement(VTDNav.LAST_CHILD))
                        {
                            do
                            {
                                if (!vn.matchElementNS("level2", "level2"))
                                {
                                    return false; 
                                }
                                if (vn.matchElementNS("top", "level2"))
                                {
                                    return false; 
                                }

                                totalLevel8Elements = vn.parseInt(vn.getAttrVal("attr"));
                                countLevel8Elements = 0;
                                if (vn.toElement(VTDNav.LAST_CHILD))
                                {
                                    do
                                    {
                                        if (!vn.matchElementNS("level3", "level3"))
                                        {
                                            return false;
                                        }
                                        if (vn.matchElementNS("top", "level3"))
                                        {
                                            return false;
                                        }

                                        totalLevel9Elements = vn.parseInt(vn.getAttrVal("attr"));
                                        countLevel9Elements = 0;
                                        if (vn.toElement(VTDNav.LAST_CHILD))
                                        {
                                            do
                                            {
                                                if (!vn.matchElementNS("level4", "level4"))
                                                {
                                                    return false; 
                                                }
                                                if (vn.matchElementNS("top", "level4"))
                                                {
                                                    return false;
                                                }

                                                totalLevel10Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                countLevel10Elements = 0;
                                                if (vn.toElement(VTDNav.LAST_CHILD))
                                                {
                                                    do
                                                    {
                                                        if (!vn.matchElementNS("level5", "level5"))
                                                        {
                                                            return false;
                                                        }
                                                        if (vn.matchElementNS("top", "level5"))
                                                        {
                                                            return false;
                                                        }

                                                        totalLevel11Elements = vn.parseInt(vn.getAttrVal("attr"));
                                                        countLevel11Elements = 0;
                                                        if (vn.toElement(VTDNav.LAST_CHILD))
                                                        {
                                                            do
                                                            {
                                                                if (!vn.matchElementNS("level6", "level6"))
                                                                {
                                                                    return false;
                                                                }
                                                                if (vn.matchElementNS("top", "level6"))
                                                                {
                                                                    return false;
                                                                }

                                                                t = vn.parseInt(vn.getAttrVal("attr"));    
                                                                int counter = 0;
                                                                // A childless level6 element skips this block; any
                                                                // child leaves counter above 0 and returns false.
                                                                if (vn.toElement(VTDNav.LAST_CHILD))
                                                                {
                                                                    do
                                                                    {
                                                                        counter++;
                                                                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                                                                    vn.toElement(VTDNav.P);
                                                                    if (counter != 0)
                                                                    {
                                                                        return false;
                                                                    }

                                                                    if (counter != t)
                                                                    {
                                                                        return false;
                                                                    }

                                                                }
                                                                countLevel11Elements++;
                                                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                                                            vn.toElement(VTDNav.P);
                                                        }
                                                        if (totalLevel11Elements != countLevel11Elements)
                                                        {
                                                            return false;
                                                        }
                                                        countLevel10Elements++;
                                                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                                                    vn.toElement(VTDNav.P);
                                                }
                                                if (totalLevel10Elements != countLevel10Elements)
                                                {
                                                    return false;
                                                }
                                                countLevel9Elements++;
                                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                                            vn.toElement(VTDNav.P);
                                        }
                                        if (totalLevel9Elements != countLevel9Elements)
                                        {
                                            return false;
                                        }
                                        countLevel8Elements++;
                                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                                    vn.toElement(VTDNav.P);
                                }
                                if (totalLevel8Elements != countLevel8Elements)
                                {
                                    return false;
                                }
                                countLevel7Elements++;
                            } while (vn.toElement(VTDNav.PREV_SIBLING));
                            vn.toElement(VTDNav.P);
                        }
                        if (totalLevel7Elements != countLevel7Elements)
                        {
                            return false;
                        }
                        countLevel1Elements++;
                    } while (vn.toElement(VTDNav.PREV_SIBLING));
                }
                // Backward count of level1 elements against the root's attr.
                if (countLevel1Elements != totalLevel1Elements)
                {
                    return false;
                }
                return true;
            }

            catch (ParseException e)
            {
                System.Console.WriteLine("ParserException: " + e);
                return false;
            }
            catch (NavException ne)
            {
                System.Console.WriteLine("NavException:" + ne);
                return false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("other exceptions");
                return false;
            }
        }

        /// <summary>
        /// Builds one list of navigator states by visiting elements depth by depth, all root
        /// children, then all grandchildren and so on to depth 6, and a second list by iterating an
        /// AutoPilot over level1:level1, then level2:level2 up to level6:level6. The lists match
        /// only when the elements at each depth N are exactly those named levelN:levelN and both
        /// ways leave the navigator in the same state. Nothing below depth 6 is sampled. d is the
        /// cache depth, and any exception returns false.
        /// </summary>
        public static bool testElementIteration(String s, int d)
        {
            // test gets the depth-by-depth states and target the iteration states; sampleState
            // appends to whichever buffer it is given.
            FastIntBuffer test = new FastIntBuffer();
            FastIntBuffer target = new FastIntBuffer();
            FastIntBuffer level = new FastIntBuffer();

            try {
                int i, j, t;
                int count = 0;

                VTDGen vg = new VTDGen();
                vg.selectLcDepth(d);
                if (!vg.parseFile(s, true))
                {
                    return false;
                }
                VTDNav vn = vg.getNav();

                // Depth 1: every child of the root, first to last, each sampled into test.
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        count ++;
                        vn.sampleState(test);
                    }
                    while (vn.toElement(VTDNav.NS));
                }
                count = 0;
                // Each walk starts from ROOT because the previous walk can leave the cursor on a
                // child of the root.
                vn.toElement(VTDNav.ROOT);
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        // Depth 2: the children of each root child are sampled, then PARENT
                        // returns to that root child so NS continues among root children. Two
                        // level1 elements with 3 and 2 children give five states, the first three
                        // from the first element.
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                count ++;
                                vn.sampleState(test);
                            }
                            while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.PARENT);
                        }
                    }
                    while (vn.toElement(VTDNav.NS));
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                // Depth 3, with one more loop level; each inner loop ends with
                                // PARENT so the enclosing NS move steps among the right siblings.
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        count ++;
                                        vn.sampleState(test);
                                    }
                                    while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.PARENT);
                                }
                            }
                            while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.PARENT);
                        }
                    }
                    while (vn.toElement(VTDNav.NS));
                    // Climbs from the last root child to the root; the next walk jumps to ROOT
                    // anyway.
                    vn.toElement(VTDNav.PARENT);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        // Depth 4, sampled in document order within the depth.
                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                        {
                                            do
                                            {
                                                count ++;
                                                vn.sampleState(test);
                                            }
                                            while (vn.toElement(VTDNav.NS));
                                            vn.toElement(VTDNav.PARENT);
                                        }
                                    }
                                    while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.PARENT);
                                }
                            }
                            while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.PARENT);
                        }
                    }
                    while (vn.toElement(VTDNav.NS));
                    vn.toElement(VTDNav.PARENT);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                        {
                                            do
                                            {
                                                // Depth 5.
                                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                                {
                                                    do
                                                    {
                                                        count ++;
                                                        vn.sampleState(test);
                                                    }
                                                    while (vn.toElement(VTDNav.NS));
                                                    vn.toElement(VTDNav.PARENT);
                                                }
                                            }
                                            while (vn.toElement(VTDNav.NS));
                                            vn.toElement(VTDNav.PARENT);
                                        }
                                    }
                                    while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.PARENT);
                                }
                            }
                            while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.PARENT);
                        }
                    }
                    while (vn.toElement(VTDNav.NS));
                    vn.toElement(VTDNav.PARENT);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                        {
                                            do
                                            {
                                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                                {
                                                    do
                                                    {
                                                        // Depth 6, the deepest level this walk samples.
                                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                                        {
                                                            do
                                                            {
                                                                count ++;
                                                                vn.sampleState(test);
                                                            }
                                                            while (vn.toElement(VTDNav.NS));
                                                            vn.toElement(VTDNav.PARENT);
                                                        }
                                                    }
                                                    while (vn.toElement(VTDNav.NS));
                                                    vn.toElement(VTDNav.PARENT);
                                                }
                                            }
                                            while (vn.toElement(VTDNav.NS));
                                            vn.toElement(VTDNav.PARENT);
                                        }
                                    }
                                    while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.PARENT);
                                }
                            }
                            while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.PARENT);
                        }
                    }
                    while (vn.toElement(VTDNav.NS));
                    vn.toElement(VTDNav.PARENT);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                // The pilot is bound to vn, so iterate moves the same cursor. Each selectElement
                // is preceded by a move to ROOT so every search starts from the top of the tree.
                AutoPilot ap = new AutoPilot(vn);
                // The argument is a qualified name with prefix and local part, matched against
                // element names as written.
                ap.selectElement("level1:level1");
                while (ap.iterate())
                {
                    count++;
                    vn.sampleState(target);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                // level2 elements must come out in the same order as the depth 2 walk sampled them
                // for the lists to line up.
                ap.selectElement("level2:level2");
                while (ap.iterate())
                {
                    count++;
                    vn.sampleState(target);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                ap.selectElement("level3:level3");
                while (ap.iterate())
                {
                    count ++;
                    vn.sampleState(target);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                ap.selectElement("level4:level4");
                while (ap.iterate())
                {
                    count++;
                    vn.sampleState(target);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                ap.selectElement("level5:level5");
                while (ap.iterate())
                {
                    count ++;
                    vn.sampleState(target);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                ap.selectElement("level6:level6");
                while (ap.iterate())
                {
                    count ++;
                    vn.sampleState(target);
                }
                count = 0;
                // Order matters: the walk lists depth 1 first, then depth 2 and so on, and the
                // pilot lists level1 elements first, so both sides line up only under the naming
                // rule above.
                if (test.size() != target.size())
                {
                    return false;
                }
                for (i = 0; i < test.size(); i++)
                {
                    // Any single differing state value fails; equal sizes alone are not enough.
                    if (test.intAt(i) != target.intAt(i))
                    {
                        return false;
                    }
                }
            }
            catch (ParseException e)
            {
                System.Console.WriteLine("ParserException: " + e);
                return false;
            }
            catch (NavException ne)
            {
                System.Console.WriteLine("NavException:" + ne);
                return false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("other exceptions" );
                return false;
            }
            // Reached only when both lists have the same size and no value differs.
            return true;
        }

        /// <summary>
        /// For every element, checks that the number of its non-empty text children plus its
        /// processing-instruction and comment children equals its textCount attribute. Parsing uses
        /// the default cache depth, since d is never passed to VTDGen. The first element that fails
        /// ends the test with false.
        /// </summary>
        public static bool testTextCount(String s, int d)
        {
            try
            {
                VTDGen vg = new VTDGen();
               
                // Namespace-aware parse; a file that does not parse fails without raising an
                // exception.
                if (!vg.parseFile(s, true))
                {
                    return false;
                }
                VTDNav vn = vg.getNav();
                AutoPilot apXPath = new AutoPilot(vn);
                AutoPilot ap = new AutoPilot(vn);
                AutoPilot ap1 = new AutoPilot(vn);
                AutoPilot ap3 = new AutoPilot(vn);
                AutoPilot ap5 = new AutoPilot(vn);
                AutoPilot ap7 = new AutoPilot(vn);
                AutoPilot ap8 = new AutoPilot(vn);

                ap1.selectXPath("count(processing-instruction())");
                ap3.selectXPath("count(text()[string-length()!=0])");
                ap5.selectXPath("count(comment())");
                ap7.selectXPath("@textCount");
                ap8.selectXPath("count(node())");
                apXPath.selectXPath("//*");
                // Example: <e textCount='3'>hi<!--c--><?p x?></e> gives 1 + 1 + 1 = 3, true. XPath
                // turns @textCount into a number for the comparison; an element without the
                // attribute compares against an empty node set, which is false and fails the test.
                ap.selectXPath("count(text()[string-length()!=0])+count(processing-instruction())+count(comment())=@textCount");
                // apXPath moves vn to each element, and ap is evaluated from that position, so the
                // counted children are those of the current element.
                while (apXPath.evalXPath() != -1)
                {
                    if (!ap.evalXPathToBoolean())
                    {
                        return false;
                    }
                }
            }
            catch (ParseException e)
            {
                System.Console.WriteLine("ParserException: " + e);
                return false;
            }
            catch (NavException ne)
            {
                System.Console.WriteLine("NavException:" + ne);
                return false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("other exceptions");
                return false;
            }
            return true;
        }

        /// <summary>
        /// testElementIteration run against a navigator rebuilt from "tmp.vxl". The level-by-level
        /// walk states must still match the element iteration states after a round trip through the
        /// index file.
        /// </summary>
        public static bool testIndexElementIteration(String s, int d)
        {
            FastIntBuffer test = new FastIntBuffer();
            FastIntBuffer target = new FastIntBuffer();
            FastIntBuffer level = new FastIntBuffer();
            try
            {
                int i, j, t;
                int count = 0;
                VTDGen vg = new VTDGen();
                // Cache depth is set for the parse that is written out; the VTDGen that loads the
                // file below does not get it.
                vg.selectLcDepth(d);
                if (!vg.parseFile(s, true))
                {
                    return false;
                }
                // Overwrites tmp.vxl from this parse. Both the walk and the iteration below read
                // the reloaded navigator, so neither sees the original parse result.
                vg.writeIndex("tmp.vxl");
                vg = new VTDGen();
                VTDNav vn = vg.loadIndex("tmp.vxl");
                // Depth 1 walk over the loaded navigator, each root child sampled into test.
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        count++;
                        vn.sampleState(test);
                    } while (vn.toElement(VTDNav.NS));
                }
                count = 0;
                // Each depth walk restarts from ROOT, as in testElementIteration.
                vn.toElement(VTDNav.ROOT);
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        // Depth 2: children of each root child, with PARENT after each inner loop
                        // so NS continues among root children.
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                count++;
                                vn.sampleState(test);
                            } while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.PARENT);
                        }
                    } while (vn.toElement(VTDNav.NS));
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                // Depth 3 walk on the reloaded navigator.
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        count++;
                                        vn.sampleState(test);
                                    } while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.PARENT);
                                }
                            } while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.PARENT);
                        }
                    } while (vn.toElement(VTDNav.NS));
                    vn.toElement(VTDNav.PARENT);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        // Depth 4 walk.
                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                        {
                                            do
                                            {
                                                count++;
                                                vn.sampleState(test);
                                            } while (vn.toElement(VTDNav.NS));
                                            vn.toElement(VTDNav.PARENT);
                                        }
                                    } while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.PARENT);
                                }
                            } while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.PARENT);
                        }
                    } while (vn.toElement(VTDNav.NS));
                    vn.toElement(VTDNav.PARENT);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                        {
                                            do
                                            {
                                                // Depth 5 walk.
                                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                                {
                                                    do
                                                    {
                                                        count++;
                                                        vn.sampleState(test);
                                                    } while (vn.toElement(VTDNav.NS));
                                                    vn.toElement(VTDNav.PARENT);
                                                }
                                            } while (vn.toElement(VTDNav.NS));
                                            vn.toElement(VTDNav.PARENT);
                                        }
                                    } while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.PARENT);
                                }
                            } while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.PARENT);
                        }
                    } while (vn.toElement(VTDNav.NS));
                    vn.toElement(VTDNav.PARENT);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                if (vn.toElement(VTDNav.FIRST_CHILD))
                {
                    do
                    {
                        if (vn.toElement(VTDNav.FIRST_CHILD))
                        {
                            do
                            {
                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                {
                                    do
                                    {
                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                        {
                                            do
                                            {
                                                if (vn.toElement(VTDNav.FIRST_CHILD))
                                                {
                                                    do
                                                    {
                                                        // Depth 6 walk, the deepest sampled.
                                                        if (vn.toElement(VTDNav.FIRST_CHILD))
                                                        {
                                                            do
                                                            {
                                                                count++;
                                                                vn.sampleState(test);
                                                            } while (vn.toElement(VTDNav.NS));
                                                            vn.toElement(VTDNav.PARENT);
                                                        }
                                                    } while (vn.toElement(VTDNav.NS));
                                                    vn.toElement(VTDNav.PARENT);
                                                }
                                            } while (vn.toElement(VTDNav.NS));
                                            vn.toElement(VTDNav.PARENT);
                                        }
                                    } while (vn.toElement(VTDNav.NS));
                                    vn.toElement(VTDNav.PARENT);
                                }
                            } while (vn.toElement(VTDNav.NS));
                            vn.toElement(VTDNav.PARENT);
                        }
                    } while (vn.toElement(VTDNav.NS));
                    vn.toElement(VTDNav.PARENT);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                // Iteration over the reloaded navigator; its states must equal the walk's states
                // value for value.
                AutoPilot ap = new AutoPilot(vn);
                ap.selectElement("level1:level1");
                while (ap.iterate())
                {
                    count++;
                    vn.sampleState(target);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                ap.selectElement("level2:level2");
                while (ap.iterate())
                {
                    count++;
                    vn.sampleState(target);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                ap.selectElement("level3:level3");
                while (ap.iterate())
                {
                    count++;
                    vn.sampleState(target);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                ap.selectElement("level4:level4");
                while (ap.iterate())
                {
                    count++;
                    vn.sampleState(target);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                ap.selectElement("level5:level5");
                while (ap.iterate())
                {
                    count++;
                    vn.sampleState(target);
                }
                count = 0;
                vn.toElement(VTDNav.ROOT);
                ap.selectElement("level6:level6");
                while (ap.iterate())
                {
                    count++;
                    vn.sampleState(target);
                }
                count = 0;
                // Size check first, so intAt stays within range in the loop.
                if (test.size() != target.size())
                {
                    return false;
                }
                for (i = 0; i < test.size(); i++)
                {
                    if (test.intAt(i) != target.intAt(i))
                    {
                        return false;
                    }
                }
            }
            catch (ParseException e)
            {
                System.Console.WriteLine("ParserException: " + e);
                return false;
            }
            catch (NavException ne)
            {
                System.Console.WriteLine("NavException:" + ne);
                return false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("other exceptions");
                return false;
            }
            return true;
        }
    }
}
