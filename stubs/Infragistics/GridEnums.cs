// Stand-in for the Infragistics grid's enumerations and event types (Infragistics.Win.UltraWinGrid), written for this module.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// These enums hold only some of the members of the real Infragistics enums (ColumnStyle there
    /// also has button and time styles, for example). So a value stored as a number may name a
    /// different member here than it does in the library.
    /// </summary>
    public enum ColumnStyle { Default, Edit, CheckBox, Date, DropDown, DropDownList, DropDownValidate, EditButton, MaskedEdit }
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum FilterOperandStyle { Default, Disabled, Combo, DropDownList, SpecialOperatorsOnly }
    public enum ExcludeFromColumnChooser { Default, True, False }
    public enum HeaderCheckBoxVisibility { Default, Never, Always }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
    public enum CellClickAction { Default, Edit, EditAndSelectText, CellSelect, RowSelect }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Default, Immediate }
    public enum ViewStyleBand { Default, OutlookGroupBy }
    public enum UltraGridAction { ExitEditMode, CommitRow, NextCell, UndoCell }
    public enum Nullable { Automatic, Nothing, EmptyString, SetDBNull }
    public enum UpdateMode { OnRowChangeOrLostFocus, OnUpdate, OnCellChange }
    public enum RowUpdateCancelAction { CancelUpdate, RetainDataAndActivation }
    public enum TabNavigation { NextCell, NextControl }
    public enum RowSizing { Default, Fixed }
    public enum SelectType { Default, None, Single, Extended }
    public enum AllowColMoving { Default, NotAllowed }
    public enum AllowColSwapping { Default, NotAllowed }
    public enum GridRowType { DataRow }
    public enum UltraComboStyle { DropDown, DropDownList }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            Layout = layout;
        }

        public UltraGridLayout Layout { get; }
    }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
        {
            Row = row;
            ReInitialize = reInitialize;
        }

        public UltraGridRow Row { get; }
        public bool ReInitialize { get; }
    }

    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        public UltraGridCell Cell { get; }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class CancelableCellEventArgs : CancelEventArgs
    {
        public CancelableCellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        public UltraGridCell Cell { get; }
    }

    public class BeforeCellUpdateEventArgs : CancelableCellEventArgs
    {
        public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue)
            : base(cell)
        {
            NewValue = newValue;
        }

        public object NewValue { get; }
    }

    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        public UltraGridRow Row { get; }
    }

    public delegate void RowEventHandler(object sender, RowEventArgs e);

    public class DoubleClickRowEventArgs : EventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        public UltraGridRow Row { get; }
    }

    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

    /// <summary>A data error the grid met (a value the data source refused).</summary>
    public class ErrorEventArgs : CancelEventArgs
    {
        public ErrorEventArgs(Exception exception, string errorText)
        {
            Exception = exception;
            ErrorText = errorText;
        }

        public Exception Exception { get; }
        public string ErrorText { get; set; }
    }

    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
}
