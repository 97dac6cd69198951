/*
 * Gives typed access to eight data-sheet view components on MainController's googleDataCtrl
 * object. Each property looks up its component with GetComponent on the first read and caches it.
 * The null checks use Unity's object equality, so a destroyed component counts as null and is
 * looked up again. A component that is missing stays null, so every later read repeats the lookup.
 */
using UnityEngine;
using SolvoVik.Utilities;

public class GoogleDataLinker : Singleton<GoogleDataLinker> {
	/// <summary>
	/// Cache fields that start null and are filled by the matching property below.
	/// </summary>
	StarGoogleDataView _StarGoogleDataView;
	StringDataBaseView _StringDataBaseView;
	StoryReportDataView _StoryReportDataView;
	ProgressionEditorView _ProgressionEditorView;
	IAPDataView _IAPDataView;
	MissionDataView _MissionDataView;
	CollectionDataView _CollectionDataView;
	TranslateCHSView _TranslateCHSView;

    /// <summary>
    /// The same lazy pattern repeats for each view below.
    /// </summary>
    public StarGoogleDataView starGoogleDataView {
        get {
            if (null == _StarGoogleDataView) {
                _StarGoogleDataView = TSRootBehaviour<MainController>.Instance.googleDataCtrl.GetComponent<StarGoogleDataView>();
            }
            return _StarGoogleDataView;
        }
    }

    public StringDataBaseView stringDataBaseView {
        get {
            if (null == _StringDataBaseView) {
                _StringDataBaseView = TSRootBehaviour<MainController>.Instance.googleDataCtrl.GetComponent<StringDataBaseView>();
            }
            return _StringDataBaseView;
        }
    }

    public StoryReportDataView storyReportDataView {
        get {
            if (null == _StoryReportDataView) {
                _StoryReportDataView = TSRootBehaviour<MainController>.Instance.googleDataCtrl.GetComponent<StoryReportDataView>();
            }
            return _StoryReportDataView;
        }
    }

	public ProgressionEditorView progressionEditorView {
		get {
			if (null == _ProgressionEditorView) {
				_ProgressionEditorView = TSRootBehaviour<MainController>.Instance.googleDataCtrl.GetComponent<ProgressionEditorView>();
			}
            return _ProgressionEditorView;
		}
	}

	public IAPDataView IAPDataView {
		get {
			if (null == _IAPDataView) {
				_IAPDataView = TSRootBehaviour<MainController>.Instance.googleDataCtrl.GetComponent<IAPDataView>();
			}
            return _IAPDataView;
		}
	}

	public MissionDataView missionDataView {
		get {
			if (null == _MissionDataView) {
				_MissionDataView = TSRootBehaviour<MainController>.Instance.googleDataCtrl.GetComponent<MissionDataView>();
			}
			return _MissionDataView;
		}
	}

	public CollectionDataView collectionDataView {
		get {
			if (null == _CollectionDataView) {
				_CollectionDataView = TSRootBehaviour<MainController>.Instance.googleDataCtrl.GetComponent<CollectionDataView>();
			}
			return _CollectionDataView;
		}
	}

	public TranslateCHSView translateCHSView {
		get {
			if (null == _TranslateCHSView) {
				_TranslateCHSView = TSRootBehaviour<MainController>.Instance.googleDataCtrl.GetComponent<TranslateCHSView>();
			}
			return _TranslateCHSView;
		}
	}
}
