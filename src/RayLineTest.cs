/*
 * Line-cast probes against Unity 2D physics: one static helper tests whether an area around a
 * point is free of colliders, and the other re-picks sprites for "Land" map pieces from their
 * diagonal neighbours. RayLineCheck lays two perpendicular sets of Physics2D.Linecast segments
 * over the area and stops at the first hit. CheckEnvir finds neighbouring Land pieces by casting
 * along four diagonal offsets, turns the two upper neighbours into a bitmask, and uses it to
 * choose a body sprite and a water sprite from ResManager.instance.mapLand[0]. Each choice is
 * mirrored into GameController.instance.mapDressDic under the piece's goId, and the dictionary is
 * saved once at the end of either branch. A piece's own collider is switched off around its casts,
 * so the order in which colliders are re-enabled decides which neighbours are seen.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stateless holder for two static physics helpers; nothing is cached between calls, so every call
/// queries the current scene colliders.
/// </summary>
public class RayLineTest
{
    /// <summary>
    /// 已知目标点根据两个方向的尺寸判断是否可以摆放的方法
    /// </summary>
    /// <param name="targetPos">目标点位置</param>
    /// <param name="zDirSize">z方向的向量，带方向和尺寸信息。例如：zDirSize = new Vector3(0,-0.7,0)</param>
    /// <param name="fDirSize">f方向的向量，带方向和尺寸信息。例如：fDirSize = new Vector3(0.7,0,0)</param>
    /// <param name="zRayNum">z方向的射线的数量</param>
    /// <param name="fRayNum">f方向的射线的数量</param>
    public static bool RayLineCheck(Vector3 targetPos, Vector3 zDirSize, Vector3 fDirSize, int zRayNum, int fRayNum)
    {
        // 找到检测分布的起始端点
        Vector3 startPos = targetPos - zDirSize / 2 - fDirSize / 2;
        // The first set of lines is spread across fDirSize, each one running the full length of
        // zDirSize. Example: targetPos (0,0,0), zDirSize (0,-0.7,0), fDirSize (0.7,0,0) gives
        // startPos (-0.35,0.35,0); with zRayNum 3 the step is 0.35, so the lines start at x =
        // -0.35, 0 and 0.35 and run down to y = -0.35.
        for (int i = 0; i < zRayNum; i++)
        {
            // 确定当前检测线性的起始点
            Vector3 direPos = startPos + (fDirSize / (zRayNum - 1)) * i;
            // Each segment covers the whole z extent. Because the step divides by zRayNum - 1, the
            // first and last segments lie on the two opposite edges of the area.
            RaycastHit2D collider = Physics2D.Linecast(direPos, direPos + zDirSize);
            // Any collider at all counts as blocking here; there is no tag or layer filter, unlike
            // in CheckEnvir.
            if (collider.collider != null)
            {
                // Returns on the first blocked segment, so the remaining segments are never cast.
                return false;
            }

        }
        // The second set is perpendicular to the first: lines are spread along zDirSize and each
        // runs the full fDirSize. Together the two sets form a grid over the area rather than only
        // its outline.
        for (int j = 0; j < fRayNum; j++)
        {
            // 确定当前检测线性的起始点
            Vector3 direPos = startPos + (zDirSize / (fRayNum - 1)) * j;
            // Same start corner as the first set. With the example above and fRayNum 3, the lines
            // start at y = 0.35, 0 and -0.35 and each runs 0.7 to the right.
            RaycastHit2D collider = Physics2D.Linecast(direPos, direPos + fDirSize);
            if (collider.collider != null)
            {
                // A hit in this set is treated exactly like a hit in the first set.
                return false;
            }
        }
        // Reached only when none of the zRayNum + fRayNum segments touched a collider. If both
        // counts are zero, no cast is made and the area counts as free.
        return true;
    }

    /// <summary>
    /// 检查环境杂物Tag 等级，用于环境美化
    /// </summary>
    /// <param name="targetOO">目标</param>
    /// <param name="isLeave">是否离开该建筑</param>
    /// <param name="leavePos">离开的位置</param>
    public static void CheckEnvir(OODressMove targetOO, bool isLeave, Vector3 leavePos)
    {
        // The two diagonal offsets and their negations give the four neighbour directions.
        // Example: for a piece at (1,1), the probes end at (1.22,1.16) (+rightDire), (0.78,1.16)
        // (+leftDire), (0.78,0.84) (-rightDire) and (1.22,0.84) (-leftDire).
        Vector3 rightDire = new Vector3(0.22f, 0.16f, 0);
        // Mirror of rightDire across the y axis. Both offsets have a positive y, so adding them
        // probes upward and subtracting them probes downward.
        Vector3 leftDire = new Vector3(-0.22f, 0.16f, 0);

        // Collects the lower neighbours whose sprites must be recomputed. In the leave branch it
        // is cleared and reused for a second group.
        List<OODressMove> curBuildList = new List<OODressMove>();
        // When leaving, the pieces around the vacated spot are retiled first, then the target
        // piece and its neighbours are retiled as in the non-leave branch.
        if (isLeave)
        {
            // 检查离开端附近的建筑的优先级
            RaycastHit2D col01 = Physics2D.Linecast(leavePos, leavePos - rightDire);
            // Casts down-left from the vacated position. Only the first collider on the segment
            // counts, and it must be tagged Tag.oOD and be of type Land to be collected.
            if (col01.collider != null && col01.collider.tag == Tag.oOD)
            {
                // The OODressMove component carries the piece's type, its sprite renderers, its
                // collider and its goId key.
                OODressMove tOO = col01.collider.GetComponent<OODressMove>();
                if (tOO.mapDressType == MapOODress.Land)
                {
                    curBuildList.Add(tOO);
                }
            }
            // Casts down-right from the vacated position under the same tag and Land filter.
            RaycastHit2D col02 = Physics2D.Linecast(leavePos, leavePos - leftDire);
            if (col02.collider != null && col02.collider.tag == Tag.oOD)
            {
                OODressMove tOO = col02.collider.GetComponent<OODressMove>();
                if (tOO.mapDressType == MapOODress.Land)
                {
                    curBuildList.Add(tOO);
                }
            }
            // Runs only when both lower diagonals around the vacated spot hold Land. The
            // straight-down cast of 0.29 then looks for a Land piece below the spot.
            if (curBuildList.Count > 1)
            {
                // 检查水附近的是否有其他建筑，然后更换水的的表皮
                RaycastHit2D col05 = Physics2D.Linecast(leavePos, leavePos + Vector3.down * 0.29f);
                if (col05.collider != null && col05.collider.tag == Tag.oOD)
                {
                    OODressMove tOO = col05.collider.GetComponent<OODressMove>();
                    if (tOO.mapDressType == MapOODress.Land)
                    {
                        // The displayed water sprite and the saved waterSpNum are set to the same
                        // index, 8, so the stored data reproduces what is shown.
                        tOO.WaterSR.sprite = ResManager.instance.mapLand[0][8];
                        // 更新本地数据
                        GameController.instance.mapDressDic[tOO.goId].waterSpNum = 8;
                    }
                }
            }
            // Bitmask of upper Land neighbours: 1 for a hit along +rightDire, 2 for a hit along
            // +leftDire. Example: Land in both directions gives 1 + 2 = 3.
            int mNum = 0;
            for (var i = 0; i < curBuildList.Count; i++)
            {
                // The piece's own collider is disabled so that casts starting at its centre report
                // neighbours instead of the piece itself; it is re-enabled after the switch.
                curBuildList[i].polyCol.enabled = false;
                // Only upward probes feed the mask; lower neighbours do not affect a piece's own
                // sprite.
                RaycastHit2D col03 = Physics2D.Linecast(curBuildList[i].transform.position, curBuildList[i].transform.position + rightDire);
                // Reset for each piece, so one piece's mask never carries over to the next.
                mNum = 0;
                if (col03.collider != null && col03.collider.tag == Tag.oOD)
                {
                    OODressMove tOO = col03.collider.GetComponent<OODressMove>();
                    if (tOO.mapDressType == MapOODress.Land)
                    {
                        mNum += 1;
                    }
                }
                RaycastHit2D col04 = Physics2D.Linecast(curBuildList[i].transform.position, curBuildList[i].transform.position + leftDire);
                if (col04.collider != null && col04.collider.tag == Tag.oOD)
                {
                    OODressMove tOO = col04.collider.GetComponent<OODressMove>();
                    if (tOO.mapDressType == MapOODress.Land)
                    {
                        mNum += 2;
                    }
                }
                // Each mask value maps to fixed mapLand[0] indices: 0 to body 0 and water 1, 1 to
                // body 2 and water 3, 2 to body 4 and water 5, and 3 to body 6 with water 7 or 8.
                // spriteNum and waterSpNum store the same indices that are displayed.
                switch (mNum)
                {
                    // No upper Land neighbour.
                    case 0:
                        // 没有左右两边还有其他建筑，这个建筑就会成为最后一个点
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][0];
                        curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][1];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 0;
                        GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 1;
                        break;
                    // Mask 1: Land only along +rightDire.
                    case 1:
                        // 左边有余下建筑，这个建筑就会成为右一个点
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][2];
                        curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][3];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 2;
                        GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 3;
                        break;
                    // Mask 2: Land only along +leftDire.
                    case 2:
                        // 右边有余下建筑，这个建筑就会成为左一个点
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][4];
                        curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][5];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 4;
                        GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 5;
                        break;
                    // For mask 3 the water sprite depends on one more probe straight up by 0.29.
                    case 3:
                        // 左边右边都有建筑，这个建筑为中间点，换图
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][6];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 6;
                        // 检查上边是否有其他建筑，然后更换水的的表皮
                        RaycastHit2D col06 = Physics2D.Linecast(curBuildList[i].transform.position, curBuildList[i].transform.position + Vector3.up * 0.29f);
                        // Water index 7 is chosen only when the first collider straight up is
                        // tagged Tag.oOD and is Land. No hit, a different tag, or a non-Land piece
                        // all give index 8.
                        if (col06.collider != null)
                        {
                            if (col06.collider.tag == Tag.oOD)
                            {
                                OODressMove tOO = col06.collider.GetComponent<OODressMove>();
                                if (tOO.mapDressType == MapOODress.Land)
                                {
                                    curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][7];
                                    GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 7;
                                }
                                else
                                {
                                    curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][8];
                                    GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 8;
                                }
                            }
                            else
                            {
                                curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][8];
                                GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 8;
                            }
                        }
                        else
                        {
                            curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][8];
                            GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 8;
                        }
                        break;
                }
                // Re-enabled before the next piece is processed, so later pieces in the list can
                // detect this one.
                curBuildList[i].polyCol.enabled = true;
            }
            // The list is emptied here so the same list can collect the target's lower neighbours
            // below.
            curBuildList.Clear();
            // 检查被修改的这个建筑的
            targetOO.polyCol.enabled = false;
            // Start a fresh mask for the target piece. Its collider has just been disabled so its
            // own casts skip it.
            mNum = 0;
            // Upward-right neighbour: counted into the mask with value 1.
            RaycastHit2D col08 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position + rightDire);
            if (col08.collider != null && col08.collider.tag == Tag.oOD)
            {
                OODressMove tOO = col08.collider.GetComponent<OODressMove>();
                if (tOO.mapDressType == MapOODress.Land)
                {
                    mNum += 1;
                }
            }
            // Downward-left neighbour: collected for retiling, not counted into the target's mask.
            RaycastHit2D col09 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position - rightDire);
            if (col09.collider != null && col09.collider.tag == Tag.oOD)
            {
                OODressMove tOO = col09.collider.GetComponent<OODressMove>();
                if (tOO.mapDressType == MapOODress.Land)
                {
                    curBuildList.Add(tOO);
                }
            }
            // Upward-left neighbour: counted into the mask with value 2.
            RaycastHit2D col10 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position + leftDire);
            if (col10.collider != null && col10.collider.tag == Tag.oOD)
            {
                OODressMove tOO = col10.collider.GetComponent<OODressMove>();
                if (tOO.mapDressType == MapOODress.Land)
                {
                    mNum += 2;
                }
            }
            // Downward-right neighbour: also collected for the later loop.
            RaycastHit2D col11 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position - leftDire);
            if (col11.collider != null && col11.collider.tag == Tag.oOD)
            {
                OODressMove tOO = col11.collider.GetComponent<OODressMove>();
                if (tOO.mapDressType == MapOODress.Land)
                {
                    curBuildList.Add(tOO);
                }
            }
            // When both lower diagonals of the target hold Land, the Land piece straight below
            // gets water index 7. The same check at the vacated spot uses index 8.
            if (curBuildList.Count > 1)
            {
                // 检查水附近的是否有其他建筑，然后更换水的的表皮
                RaycastHit2D col12 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position + Vector3.down * 0.29f);
                if (col12.collider != null && col12.collider.tag == Tag.oOD)
                {
                    OODressMove tOO = col12.collider.GetComponent<OODressMove>();
                    if (tOO.mapDressType == MapOODress.Land)
                    {
                        tOO.WaterSR.sprite = ResManager.instance.mapLand[0][7];
                        // 更新本地数据
                        GameController.instance.mapDressDic[tOO.goId].waterSpNum = 7;
                    }
                }
            }
            // Same mask-to-sprite table as the neighbour loop, applied to the target piece.
            switch (mNum)
            {
                case 0:
                    // 没有左右两边还有其他建筑
                    targetOO.sR.sprite = ResManager.instance.mapLand[0][0];
                    targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][1];
                    GameController.instance.mapDressDic[targetOO.goId].spriteNum = 0;
                    GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 1;
                    break;
                case 1:
                    // 左边有余下建筑
                    targetOO.sR.sprite = ResManager.instance.mapLand[0][2];
                    targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][3];
                    GameController.instance.mapDressDic[targetOO.goId].spriteNum = 2;
                    GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 3;
                    break;
                case 2:
                    // 右边有余下建筑
                    targetOO.sR.sprite = ResManager.instance.mapLand[0][4];
                    targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][5];
                    GameController.instance.mapDressDic[targetOO.goId].spriteNum = 4;
                    GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 5;
                    break;
                case 3:
                    // 左边右边都有建筑，这个建筑为中间点，换图
                    targetOO.sR.sprite = ResManager.instance.mapLand[0][6];
                    GameController.instance.mapDressDic[targetOO.goId].spriteNum = 6;
                    // 检查上边是否有其他建筑，然后更换水的的表皮
                    RaycastHit2D col13 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position + Vector3.up * 0.29f);
                    // Same three-way fallback as above: only an oOD-tagged Land piece straight up
                    // gives water 7, and everything else gives 8.
                    if (col13.collider != null)
                    {
                        if (col13.collider.tag == Tag.oOD)
                        {
                            OODressMove tOO = col13.collider.GetComponent<OODressMove>();
                            if (tOO.mapDressType == MapOODress.Land)
                            {
                                targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][7];
                                GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 7;
                            }
                            else
                            {
                                targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][8];
                                GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 8;
                            }
                        }
                        else
                        {
                            targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][8];
                            GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 8;
                        }
                    }
                    else
                    {
                        targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][8];
                        GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 8;
                    }
                    break;
            }
            // Must be re-enabled before the loop below. The lower neighbours' upward casts need to
            // hit the target so that their masks include it.
            targetOO.polyCol.enabled = true;

            // Retiles the target's lower neighbours. Their masks now reflect the target being
            // present above them.
            for (var i = 0; i < curBuildList.Count; i++)
            {
                curBuildList[i].polyCol.enabled = false;
                RaycastHit2D col03 = Physics2D.Linecast(curBuildList[i].transform.position, curBuildList[i].transform.position + rightDire);
                mNum = 0;
                if (col03.collider != null && col03.collider.tag == Tag.oOD)
                {
                    OODressMove tOO = col03.collider.GetComponent<OODressMove>();
                    if (tOO.mapDressType == MapOODress.Land)
                    {
                        mNum += 1;
                    }
                }
                RaycastHit2D col04 = Physics2D.Linecast(curBuildList[i].transform.position, curBuildList[i].transform.position + leftDire);
                if (col04.collider != null && col04.collider.tag == Tag.oOD)
                {
                    OODressMove tOO = col04.collider.GetComponent<OODressMove>();
                    if (tOO.mapDressType == MapOODress.Land)
                    {
                        mNum += 2;
                    }
                }
                switch (mNum)
                {
                    case 0:
                        // 没有左右两边还有其他建筑，这个建筑就会成为最后一个点
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][0];
                        curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][1];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 0;
                        GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 1;
                        break;
                    case 1:
                        // 左边有余下建筑，这个建筑就会成为右一个点
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][2];
                        curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][3];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 2;
                        GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 3;
                        break;
                    case 2:
                        // 右边有余下建筑，这个建筑就会成为左一个点
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][4];
                        curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][5];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 4;
                        GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 5;
                        break;
                    case 3:
                        // 左边右边都有建筑，这个建筑为中间点，换图
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][6];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 6;
                        // 检查上边是否有其他建筑，然后更换水的的表皮
                        RaycastHit2D col06 = Physics2D.Linecast(curBuildList[i].transform.position, curBuildList[i].transform.position + Vector3.up * 0.29f);
                        if (col06.collider != null)
                        {
                            if (col06.collider.tag == Tag.oOD)
                            {
                                OODressMove tOO = col06.collider.GetComponent<OODressMove>();
                                if (tOO.mapDressType == MapOODress.Land)
                                {
                                    curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][7];
                                    GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 7;
                                }
                                else
                                {
                                    curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][8];
                                    GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 8;
                                }
                            }
                            else
                            {
                                curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][8];
                                GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 8;
                            }
                        }
                        else
                        {
                            curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][8];
                            GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 8;
                        }
                        break;
                }
                curBuildList[i].polyCol.enabled = true;
            }
            // Persists all mapDressDic changes in one save after every sprite has been updated.
            GameController.instance.SaveMapDressDic();
        }
        else
        {
            // 检查被修改的这个建筑的
            targetOO.polyCol.enabled = false;
            // Non-leave path: only the target and its lower neighbours are retiled, with no pass
            // over a vacated position. The target's collider was disabled just above so its own
            // casts ignore it.
            int mNum = 0;
            // Upward-right neighbour adds 1 to the mask.
            RaycastHit2D col07 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position + rightDire);
            if (col07.collider != null && col07.collider.tag == Tag.oOD)
            {
                OODressMove tOO = col07.collider.GetComponent<OODressMove>();
                if (tOO.mapDressType == MapOODress.Land)
                {
                    mNum += 1;
                }
            }
            // Downward-left Land neighbour is queued for recomputation.
            RaycastHit2D col08 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position - rightDire);
            if (col08.collider != null && col08.collider.tag == Tag.oOD)
            {
                OODressMove tOO = col08.collider.GetComponent<OODressMove>();
                if (tOO.mapDressType == MapOODress.Land)
                {
                    curBuildList.Add(tOO);
                }
            }
            // Upward-left neighbour adds 2 to the mask.
            RaycastHit2D col09 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position + leftDire);
            if (col09.collider != null && col09.collider.tag == Tag.oOD)
            {
                OODressMove tOO = col09.collider.GetComponent<OODressMove>();
                if (tOO.mapDressType == MapOODress.Land)
                {
                    mNum += 2;
                }
            }
            // Downward-right Land neighbour is queued as well; the list may end up with zero, one
            // or two entries.
            RaycastHit2D col10 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position - leftDire);
            if (col10.collider != null && col10.collider.tag == Tag.oOD)
            {
                OODressMove tOO = col10.collider.GetComponent<OODressMove>();
                if (tOO.mapDressType == MapOODress.Land)
                {
                    curBuildList.Add(tOO);
                }
            }
            // When both lower diagonals hold Land, the Land piece 0.29 straight below gets water
            // index 7, kept in step with mapDressDic.
            if (curBuildList.Count > 1)
            {
                // 检查水附近的是否有其他建筑，然后更换水的的表皮
                RaycastHit2D col11 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position + Vector3.down * 0.29f);
                if (col11.collider != null && col11.collider.tag == Tag.oOD)
                {
                    OODressMove tOO = col11.collider.GetComponent<OODressMove>();
                    if (tOO.mapDressType == MapOODress.Land)
                    {
                        tOO.WaterSR.sprite = ResManager.instance.mapLand[0][7];
                        // 更新本地数据
                        GameController.instance.mapDressDic[tOO.goId].waterSpNum = 7;
                    }
                }
            }
            // Mask 0 to 3 picks the target's body and water sprites with the same indices used for
            // neighbours.
            switch (mNum)
            {
                case 0:
                    // 没有左右两边还有其他建筑
                    targetOO.sR.sprite = ResManager.instance.mapLand[0][0];
                    targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][1];
                    GameController.instance.mapDressDic[targetOO.goId].spriteNum = 0;
                    GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 1;
                    break;
                case 1:
                    // 左边有余下建筑
                    targetOO.sR.sprite = ResManager.instance.mapLand[0][2];
                    targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][3];
                    GameController.instance.mapDressDic[targetOO.goId].spriteNum = 2;
                    GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 3;
                    break;
                case 2:
                    // 右边有余下建筑
                    targetOO.sR.sprite = ResManager.instance.mapLand[0][4];
                    targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][5];
                    GameController.instance.mapDressDic[targetOO.goId].spriteNum = 4;
                    GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 5;
                    break;
                case 3:
                    // 左边右边都有建筑，这个建筑为中间点，换图
                    targetOO.sR.sprite = ResManager.instance.mapLand[0][6];
                    GameController.instance.mapDressDic[targetOO.goId].spriteNum = 6;
                    // 检查上边是否有其他建筑，然后更换水的的表皮
                    RaycastHit2D col12 = Physics2D.Linecast(targetOO.transform.position, targetOO.transform.position + Vector3.up * 0.29f);
                    // Upward probe for the interior case: water 7 only when the first hit straight
                    // up is an oOD-tagged Land piece.
                    if (col12.collider != null)
                    {
                        if (col12.collider.tag == Tag.oOD)
                        {
                            OODressMove tOO = col12.collider.GetComponent<OODressMove>();
                            if (tOO.mapDressType == MapOODress.Land)
                            {
                                targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][7];
                                GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 7;
                            }
                            else
                            {
                                targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][8];
                                GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 8;
                            }
                        }
                        else
                        {
                            targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][8];
                            GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 8;
                        }
                    }
                    else
                    {
                        targetOO.WaterSR.sprite = ResManager.instance.mapLand[0][8];
                        GameController.instance.mapDressDic[targetOO.goId].waterSpNum = 8;
                    }
                    break;
            }
            // Target collider is back on before the neighbours are probed, so their upward casts
            // can find it.
            targetOO.polyCol.enabled = true;

            // Each queued lower neighbour is recomputed from its own upward probes.
            for (var i = 0; i < curBuildList.Count; i++)
            {
                // Disabled for the same reason as for the target: casts start at this piece's
                // centre.
                curBuildList[i].polyCol.enabled = false;
                RaycastHit2D col03 = Physics2D.Linecast(curBuildList[i].transform.position, curBuildList[i].transform.position + rightDire);
                mNum = 0;
                if (col03.collider != null && col03.collider.tag == Tag.oOD)
                {
                    OODressMove tOO = col03.collider.GetComponent<OODressMove>();
                    if (tOO.mapDressType == MapOODress.Land)
                    {
                        mNum += 1;
                    }
                }
                RaycastHit2D col04 = Physics2D.Linecast(curBuildList[i].transform.position, curBuildList[i].transform.position + leftDire);
                if (col04.collider != null && col04.collider.tag == Tag.oOD)
                {
                    OODressMove tOO = col04.collider.GetComponent<OODressMove>();
                    if (tOO.mapDressType == MapOODress.Land)
                    {
                        mNum += 2;
                    }
                }
                // Same mapping as above, with sprite and stored indices written together.
                switch (mNum)
                {
                    case 0:
                        // 没有左右两边还有其他建筑，这个建筑就会成为最后一个点
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][0];
                        curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][1];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 0;
                        GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 1;
                        break;
                    case 1:
                        // 左边有余下建筑，这个建筑就会成为右一个点
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][2];
                        curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][3];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 2;
                        GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 3;
                        break;
                    case 2:
                        // 右边有余下建筑，这个建筑就会成为左一个点
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][4];
                        curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][5];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 4;
                        GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 5;
                        break;
                    case 3:
                        // 左边右边都有建筑，这个建筑为中间点，换图
                        curBuildList[i].sR.sprite = ResManager.instance.mapLand[0][6];
                        GameController.instance.mapDressDic[curBuildList[i].goId].spriteNum = 6;
                        // 检查上边是否有其他建筑，然后更换水的的表皮
                        RaycastHit2D col06 = Physics2D.Linecast(curBuildList[i].transform.position, curBuildList[i].transform.position + Vector3.up * 0.29f);
                        if (col06.collider != null)
                        {
                            if (col06.collider.tag == Tag.oOD)
                            {
                                OODressMove tOO = col06.collider.GetComponent<OODressMove>();
                                if (tOO.mapDressType == MapOODress.Land)
                                {
                                    curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][7];
                                    GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 7;
                                }
                                else
                                {
                                    curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][8];
                                    GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 8;
                                }
                            }
                            else
                            {
                                curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][8];
                                GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 8;
                            }
                        }
                        else
                        {
                            curBuildList[i].WaterSR.sprite = ResManager.instance.mapLand[0][8];
                            GameController.instance.mapDressDic[curBuildList[i].goId].waterSpNum = 8;
                        }
                        break;
                }
                // Restored so the piece stays detectable by later casts and by the next call.
                curBuildList[i].polyCol.enabled = true;
            }
            // Single save after the target and its neighbours are all updated.
            GameController.instance.SaveMapDressDic();
        }
    }
}
