/*
 * Looks up story report rows loaded by the base class, matching them by storyId.
 */
using System.Collections.Generic;

public class StoryReportDataView : SolvoVik.Utilities.GoogleData.GoogleDataBase<StoryReportData>
{
    public bool ContainsData(string storyId)
    {
        return datas.Find(t => t.storyId.Equals(storyId)) != null;
    }

    public List<StoryReportData> GetDatas(string storyId)
    {
        // Returns every matching row in list order, or an empty list when there is none.
        return datas.FindAll(t => t.storyId.Equals(storyId));
    }
}
