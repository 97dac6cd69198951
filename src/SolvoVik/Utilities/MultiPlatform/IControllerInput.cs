/*
 * Declares every control the game reads, so game code can query one interface whatever the
 * controller: axes return floats, and buttons return bools. In StandaloneControllerInput each
 * ...Down method is true in the frame a press starts, and each ...Up method in the frame of
 * release.
 */
namespace SolvoVik.Utilities.MultiPlatform
{
    /// <summary>
    /// The game's controls, read from one kind of controller.
    /// </summary>
    public interface IControllerInput
    {
        float GetHorizontalAxis();
        float GetVerticalAxis();
        float GetHorizontalAxisAlternative();
        float GetVerticalAxisAlternative();
        float GetRoomVerticalAxis();
        float GetMouseScrollAxis();

        bool IsGoToSpaceButtonDown();
        bool IsGoToRoomButtonDown();
        bool IsDatabaseButtonDown();
        bool IsSettingsButtonDown();
        bool IsShopButtonDown();
        bool IsSteamIapButtonDown();
        bool IsAboutUsButtonDown();
        bool IsLeaderBoardButtonDown();
        bool IsAchievementButtonDown();
        bool IsGameCenterButtonDown();
        bool IsScanButtonDown();
        bool IsMissionListButtonDown();
        bool IsResetPositionButtonDown();
        bool IsFilterButtonDown();
        bool IsHintButtonDown();
        bool IsMissionSwitchButtonDown();

        /// <summary>
        /// In the standalone implementation these fire once, on release, so holding the button does
        /// not repeat the action.
        /// </summary>
        bool IsNextTabButtonUp();
        bool IsLastTabButtonUp();
        bool IsQuitButtonUp();
        bool IsNextButtonUp();
        bool IsSubmitButtonUp();
        bool IsCancelButtonUp();
    }
}
