/*
 * Holds a promoted game's id and builds one from a parsed JSON object, rejecting objects whose id
 * is missing or not a long.
 */
using System.Collections.Generic;

/// <summary>
/// 推广游戏的数据
/// </summary>
class GameShowData
{
    public int id;

    /// <summary>
    /// 读取id，缺少或不是整数时返回null
    /// </summary>
    public static GameShowData Parse(Dictionary<string, object> dic)
    {
        object id;
        // __Json gives JSON integers as long, so 4 passes, while "5" (a string) and 1.5 (a double)
        // return null.
        if (!dic.TryGetValue("id", out id) || !(id is long))
            return null;
        GameShowData data = new GameShowData();
        data.id = (int)(long)id;
        return data;
    }
}
