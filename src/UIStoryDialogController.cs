using System;
using System.Collections.Generic;
using SolvoVik.Utilities;

/// <summary>
/// 劇情對話
/// </summary>
public class UIStoryDialogController : TSBaseBehaviour
{
    /// <summary>
    /// 顯示劇情對話
    /// </summary>
    public void Show(List<StoryReportData> datas, bool enableEntry, EnumDialogTransferIcon transferIcon, Action callback)
    {
        // TODO(issue 8): the story lines one by one, then callback
    }
}
