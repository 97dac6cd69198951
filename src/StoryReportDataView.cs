using System.Collections.Generic;

public class StoryReportDataView : SolvoVik.Utilities.GoogleData.GoogleDataBase<StoryReportData>
{
    public bool ContainsData(string storyId)
    {
        var temp = datas.Find(t => t.storyId.Equals(storyId));
        return temp != null;
    }

    public List<StoryReportData> GetDatas(string storyId)
    {
        var temp = datas.FindAll(t => t.storyId.Equals(storyId));
        return temp;
    }
}
