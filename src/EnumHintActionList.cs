/// <summary>
/// Hint actions: the guide, the section and death hints, and guide starts and completions.
/// </summary>
public enum EnumHintActionList
{
    Guide,
    HintSection,
    HintDead,
    StartGuideSection,
    CompleteGuideSection,
    StartGuideStar,
    CompleteGuideStar
}
