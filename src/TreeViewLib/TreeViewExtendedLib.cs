using System;
using System.Windows.Forms;
using System.Collections.Generic;
using InspectionEditorLib;
using static LidorSystems.IntegralUI.Lists.TreeView;

namespace TreeViewLib
{
    /// <summary>
    /// Interface for Images Tree View.
    /// Acts as ImageTreeView in the tree view creation
    /// where the function is to fill the image view part of the controller.
    /// </summary>
    public interface IImageTreeView
    {  
        /// <summary>
        /// Fill image view. Add TreeNode Controls to the panel...
        /// </summary>
        void FillImageView();
        void LastDataSetViewed();
        void SetShownDataSet(int dataset);    

        void AddNew();
		void AddNew(EditorDataSet i_Dataset);
		void AddNew(MilImage i_Image);
		void RenameNode(TreeNode i_Node, string i_NewName);

		void DeleteNode(TreeNode i_DeletedNode);
	}

	public interface IKeyboard_EventingFunctions
	{
		/// <summary>
		/// Up and Down match the PreviewKeyDownEventHandler signature, so they can be subscribed
		/// directly to a control's PreviewKeyDown event.
		/// </summary>
		void Up(object sender, PreviewKeyDownEventArgs e);
		void Down(object sender, PreviewKeyDownEventArgs e);

		/// <summary>
		/// A delegate added to an event twice is invoked twice, so attach should not run again
		/// before detach.
		/// </summary>
		void attachFunctions();
		void detachFunctions();
	}

	/// <summary>
	/// To add new folders at user demand.
	/// </summary>
	public interface IFolderInserter
	{
		/// <summary>
		/// The (object, EventArgs) signature matches EventHandler, so this can be wired straight to
		/// a button Click or menu item.
		/// </summary>
		void AddNew(object sender, EventArgs e);
	}
	/// <summary>
	/// To open and upload images from a directory.
	/// </summary>
	public interface IImageFolderUploader
	{
		/// <summary>
		/// This has the same EventHandler signature as IFolderInserter.AddNew, so it binds to a UI
		/// event without a wrapper.
		/// </summary>
		void OpenDir(object sender, EventArgs e);

        BasicFileOperationsUtils.IImgFolderExtensionsRestrictor exportExt { get; set; }

        string newat { get; set; }

        void setTrainingFilesPath();

        void SetDefaultNewFilesPath();
	}

	/// <summary>
	/// Saves and loads the tree view.
	/// No delete function - as it is a verual saving in the tree view (or database functionality)
	/// </summary>
	public interface IImageTreeViewSave
	{
		#region save
		void Save(string pathToSave);
		void SaveName(string name); //Saves specific node as file to set path.
		void SaveXml(string i_configArchive, string i_resultHistoryArchive);
		#endregion
		#region load
		void LoadIDs(int[] ids);
		void LoadXml(string i_configArchiveToLoad, string i_resultsArchiveToLoad);
		#endregion save///load

	}
	public interface IImageTreeViewInsert
	{
	}

	/// <summary>
	/// This is a statment with a name .. 
	/// That is a class-interface helper for the save/load/sever and 
	/// and remote tree-view editor functionality.
	/// </summary>
	public interface ISerial
	{
	}

	/// <summary>
	/// For image counter!
	/// This is to update a counter (Current size and count).
	/// This is to create and remove the directory.
	/// </summary>
	public interface IImageCounter
	{
		event RemoveDirectoryHandler RemoveDirectoryEvent;
		void UpdateCounters();
	}

	/// <summary>
	/// For tests!!!
	/// </summary>
	public interface IImageTreeViewNodes
	{
		TreeViewSystemNode RootNode { get; set; }
		/// <summary>
		/// These overloads share their signatures with IImageTreeView, so a class implementing both
		/// interfaces satisfies each with one public method per overload.
		/// </summary>
		void AddNew(EditorDataSet i_Dataset);
		void AddNew(MilImage i_Image);
		bool IsListEmpty();
		bool IsListEmpty2(string i_path);
		List<EditorDataSet> GetDataSets();
		List<MilImage> GetImages();
		string GetNodeFatherPath(TreeViewSystemNode i_node);
		int[] GetDataSetIDs();
		int[] GetMilIDs();
	}


} // end of tree view lib
