/*
 * Opens modal lookup list forms and returns the record the user picks, or null. Table sends four
 * table names to typed helpers and passes any other name to the context's manager. Each helper
 * follows the same order: create the form through FormFactory, call Open with the rule, action,
 * handler and param, call FindByKey, then ShowDialog. Only an OK result returns GetSelected. A
 * null form, a false Open or any other dialog result gives null. Only TokenList and CashierList
 * close and dispose their form.
 */
using System;
using System.Windows.Forms;

using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.BO;

namespace MELDADEX.RMS.Forms
{
	/// <summary>
	/// Summary description for FormLookupManager.
	/// </summary>
	public class FormLookupManager
	{
		/// <summary>
		/// Set once at construction and used both to create each lookup form and for the fallback
		/// in Table.
		/// </summary>
		private readonly ModuleContext CTX;

		/// <summary>
		/// A null context throws here, so the helpers never see a null CTX.
		/// </summary>
		internal FormLookupManager(ModuleContext ctx)
		{ if (ctx == null) throw new ArgumentNullException("context"); CTX = ctx;
		}

		public ILookupable Table(string table, int subtype, ILookupFormRule rule, string key)
		{
			// The match is exact and case-sensitive, so "item" falls to the default branch. Only
			// Item receives subtype; the other three cases ignore it.
			switch (table)
			{
				case "Item":		return Item(rule, subtype, key);			
				case "ItemMessage":	return ItemMessage(rule, key);
				case "Customer": return Customer(rule, key);
				case "Supplier":		return Supplier(rule, key);

				// Any name not listed above is delegated, with its subtype, rule and key, to the
				// context manager's generic lookup.
				default: return CTX.Manager.LookupTable(table, subtype, rule, key);
			}		
		}

		/// <summary>
		/// Shorthand for subtype 0, with no action, no handler and no param.
		/// </summary>
		public borItemBase Item(ILookupFormRule rule, string key)
		{
			return Item(rule, 0, key, LookupFormAction.None, null, null);
		}

		public borItemBase Item(ILookupFormRule rule, int subtype, string key)
		{
			return Item(rule, subtype, key, LookupFormAction.None, null, null);
		}

		public borItemBase Item(ILookupFormRule rule, int subtype, string key, LookupFormAction action, LookupFormHandler<borItemBase> handler, string param)
		{			
			// Subtype 0 opens form FORM_ID; any other subtype, such as 3 or -1, opens FORM_ID + 1.
			// The actual subtype is then passed to Prepare, before Open.
			frmItemList frm = FormFactory.CreateLookup<frmItemList>(CTX, frmItemList.FORM_ID + (subtype == 0 ? 0 : 1));

			// The factory can yield null, and the caller then gets null without any dialog being
			// shown.
			if (frm == null) return null;			
			frm.Prepare(subtype);

			// If Open returns false, the dialog is never shown and the method returns null.
			if (frm.Open(rule, action, handler, param))
			{
				// The key is applied before ShowDialog, so the list is positioned on it when it
				// first appears.
				frm.FindByKey(key);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// The selection is read only after OK; closing or cancelling returns null.
					return frm.GetSelected<borItemBase>();
				}
			}
			return null;
		}

		public borItemMessage ItemMessage(ILookupFormRule rule, string key)
		{			
			frmItemMessageList frm = FormFactory.CreateLookup<frmItemMessageList>(CTX, frmItemMessageList.FORM_ID);

			if (frm == null) return null;

			// This lookup has no action, handler or param overload; it always opens with None and
			// nulls.
			if (frm.Open<borItemMessage>(rule, LookupFormAction.None, null, null))
			{
				frm.FindByKey(key);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					return frm.GetSelected<borItemMessage>();
				}
			}
			return null;
		}

		public borCustomerBase Customer(ILookupFormRule rule, string key)
		{
			return Customer(rule, key, LookupFormAction.None, null, null);
		}

		public borTokenListBase TokenList(ILookupFormRule rule, string key)
		{
			return TokenList(rule, key, LookupFormAction.None, null, null);
		}

		public borTokenListBase TokenList(ILookupFormRule rule, string key, LookupFormAction action, LookupFormHandler<borTokenListBase> handler, string param)
		{			
			// Param becomes the second constructor argument as an integer. The short overload
			// passes null, which Convert.ToInt32 turns into 0, and non-numeric text throws a
			// FormatException before any form exists.
			frmTokenList frm = FormFactory.CreateLookup<frmTokenList>(new object[] { CTX, Convert.ToInt32(param) });
			if (frm == null) return null;
			// Only the token list sets IsDelVisible before it is opened.
			frm.IsDelVisible = true;

			if (frm.Open(rule, action, handler, param))
			{
				frm.FindByKey(key);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// The selection is taken before Close and Dispose, so it is read while the
					// form is still intact.
					borTokenListBase selected = frm.GetSelected<borTokenListBase>();
					frm.Close();
					frm.Dispose();
					return selected;
				}
			}
			// Every path that does not end in OK also disposes the form before returning null.
			frm.Dispose();
			return null;
		}
		public borCashiersBase CashierList(ILookupFormRule rule, string key)
		{
			return CashierList(rule, key, LookupFormAction.None, null, null);
		}
		public borCashiersBase CashierList(ILookupFormRule rule, string key, LookupFormAction action, LookupFormHandler<borCashiersBase> handler, string param)
		{			
			// The cashier form is created from the context alone, with no form ID.
			frmCashiersList frm = FormFactory.CreateLookup<frmCashiersList>(CTX);

			if (frm == null) return null;

			if (frm.Open(rule, action, handler, param))
			{
				frm.FindByKey(key);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					borCashiersBase selected = frm.GetSelected<borCashiersBase>();
					frm.Close();
					frm.Dispose();
					return selected;
				}
			}
			frm.Dispose();
			return null;
		}

		public borCustomerBase Customer(ILookupFormRule rule, string key, LookupFormAction action, LookupFormHandler<borCustomerBase> handler, string param)
		{
			frmCustomerList frm = FormFactory.CreateLookup<frmCustomerList>(CTX, frmCustomerList.FORM_ID);

			if (frm == null) return null;

			if (frm.Open(rule, action, handler, param))
			{
				frm.FindByKey(key);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					return frm.GetSelected<borCustomerBase>();
				}
			}
			return null;
		}

		public borSupplierBase Supplier(ILookupFormRule rule, string key)
		{
			return Supplier(rule, key, LookupFormAction.None, null, null);
		}

		public borSupplierBase Supplier(ILookupFormRule rule, string key, LookupFormAction action, LookupFormHandler<borSupplierBase> handler, string param)
		{	
			frmSupplierList frm = FormFactory.CreateLookup<frmSupplierList>(CTX, frmSupplierList.FORM_ID);

			if (frm == null) return null;

			if (frm.Open(rule, action, handler, param))
			{
				frm.FindByKey(key);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					return frm.GetSelected<borSupplierBase>();
				}
			}
			return null;
		}
	}
}
