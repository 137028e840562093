/*
 * Extends the default form-language provider for DevExpress controls: after the base pass, it
 * checks the control's type and pushes text from a Language resource into ribbon items, pages and
 * groups, bar manager items, layout items, grid column captions with their look-up and button
 * editors, and radio group items. Bar managers and popup menus are components rather than child
 * controls, so they are reached through IComponentForm.GetContainer, and a null container skips
 * that step. The static font methods start from every open form and apply one font down the
 * control tree, including grid column headers and cells and bar and popup menu appearances.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.Multilanguage.DevExpress
{
    public class DevExpressLanguageFormProvider : DefaultLanguageFormProvider
    {
        protected override void LoadControlResourceInternal(LanguageManager languageManger, Language resource, string keyPrefix, Control control, ToolTip toolTip = null)
        {
            // The base pass runs first. The branches below form an if/else chain, so only the
            // first matching DevExpress type is handled for a given control.
            base.LoadControlResourceInternal(languageManger, resource, keyPrefix, control, toolTip);
            if (control is IComponentForm formControl)
            {
                // A RibbonForm gets its ribbon translated here and then also falls through to
                // LoadFormResource for any bar managers in its container.
                if (formControl is RibbonForm ribbonForm)
                {
                    LoadRibbonFormResource(ribbonForm, languageManger, resource, keyPrefix);
                }
                LoadFormResource(formControl, languageManger, resource, keyPrefix);
            }
            else if (control is LayoutControl layoutControl)
            {
                UpdateControlText(layoutControl, languageManger, resource, keyPrefix);
            }
            else if (control is GridControl gridControl)
            {
                // Only the DefaultView is handled, and only when it is a GridView; other view
                // types keep their captions.
                if (gridControl.DefaultView is GridView gridView)
                {
                    foreach (GridColumn column in gridView.Columns)
                    {
                        languageManger.UpdateTextWithPropertyName(resource, keyPrefix, column, nameof(column.Caption));

                        if (column.ColumnEdit is RepositoryItemLookUpEdit lookUpEdit)
                        {
                            foreach (var col in lookUpEdit.Columns)
                            {
                                // Look-up columns use the prefix with ".lkpedt" appended, so their
                                // keys stay apart from the grid column keys; for example, the
                                // prefix "Main" becomes "Main.lkpedt". FieldName and Caption are
                                // passed as the two property names.
                                languageManger.UpdateTextWithPropertyName(resource, keyPrefix + ".lkpedt", col, nameof(LookUpColumnInfo.FieldName), nameof(LookUpColumnInfo.Caption));
                            }
                        }
                        else if (column.ColumnEdit is RepositoryItemButtonEdit buttonEdit)
                        {
                            foreach (EditorButton button in buttonEdit.Buttons)
                            {
                                // Editor buttons pass Tag and Caption as the two property names,
                                // the same pairing the radio items use with Description.
                                languageManger.UpdateTextWithPropertyName(resource, keyPrefix, button, nameof(button.Tag), nameof(button.Caption));
                            }
                        }
                    }
                }
            }
            else if (control is RadioGroup radioGroup)
            {
                for (int i = 0; i < radioGroup.Properties.Items.Count; i++)
                {
                    RadioGroupItem item = radioGroup.Properties.Items[i];
                    // Items are read by index from Properties.Items, and the property names are
                    // given as literal strings with an explicit null for the last argument.
                    languageManger.UpdateTextWithPropertyName(resource, keyPrefix, item, "Tag", "Description", null);
                }
            }
        }

        private void LoadRibbonFormResource(RibbonForm ribbonForm, LanguageManager languageManger, Language resource, string keyPrefix)
        {
            foreach (object item in ribbonForm.Ribbon.Items)
            {
                // nameof(BarStaticItem.Caption) is just the string "Caption", so every ribbon item
                // is passed the same property name whatever its actual type.
                languageManger.UpdateTextWithPropertyName(resource, keyPrefix, item, nameof(BarStaticItem.Caption));
            }

            foreach (RibbonPage item in ribbonForm.Ribbon.Pages)
            {
                languageManger.UpdateText(resource, keyPrefix, item);

                foreach (RibbonPageGroup group in item.Groups)
                {
                    languageManger.UpdateText(resource, keyPrefix, group);
                }
            }
        }

        private void LoadFormResource(IComponentForm form, LanguageManager languageManger, Language resource, string keyPrefix)
        {
            // A form without a container has no components to translate, so it returns before
            // reading Components.
            if (form.GetContainer() == null)
            {
                return;
            }
            foreach (object component in form.GetContainer().Components)
            {
                if (component is BarManager barManager)
                {
                    foreach (BarItem barItem in barManager.Items)
                    {
                        // Each bar item is updated twice: first through UpdateText and then again
                        // with the Caption property name.
                        languageManger.UpdateText(resource, keyPrefix, barItem);
                        languageManger.UpdateTextWithPropertyName(resource, keyPrefix, barItem, nameof(BarStaticItem.Caption));
                    }
                }
            }
        }

        private void UpdateControlText(LayoutControl layoutControl, LanguageManager languageManger, Language resource, string keyPrefix)
        {
            foreach (BaseLayoutItem item in layoutControl.Items)
            {
                languageManger.UpdateText(resource, keyPrefix, item);
            }
        }

        public static void ChangeFormFont(Font font)
        {
            // Only the forms that are open when this is called are changed; forms opened later
            // keep their own font.
            foreach (Form item in Application.OpenForms)
            {
                ChangeFont(item, font);
            }
        }

        public static void ChangeFont(Control control, Font font)
        {
            // Bars and popup menus live in the form's component container, not in Controls, so
            // they need this separate pass before the child controls are walked.
            if (control is IComponentForm formControl)
            {
                ChangeFont4FormComponents(formControl, font);
            }
            foreach (Control item in control.Controls)
            {
                // Buttons and grids are set directly and are not recursed into; every other child
                // is walked recursively, so nested panels are reached.
                if (item is SimpleButton button)
                {
                    button.Font = font;
                }
                else if (item is GridControl gridControl)
                {
                    if (gridControl.DefaultView is GridView gridView)
                    {
                        foreach (GridColumn column in gridView.Columns)
                        {
                            // Headers get a new bold Font with the same family and size. UseFont
                            // is set after each assignment so the appearance font is actually
                            // applied.
                            column.AppearanceHeader.Font = new Font(font.FontFamily, font.Size, FontStyle.Bold);
                            column.AppearanceHeader.Options.UseFont = true;
                            column.AppearanceCell.Font = font;
                            column.AppearanceCell.Options.UseFont = true;
                        }
                    }
                }
                else
                {
                    ChangeFont(item, font);
                }
            }
        }

        private static void ChangeFont4FormComponents(IComponentForm form, Font font)
        {
            if (form.GetContainer() == null)
            {
                return;
            }
            foreach (var component in form.GetContainer().Components)
            {
                if (component is BarManager barManager)
                {
                    foreach (Bar bar in barManager.Bars)
                    {
                        // All four appearance states get the font, so the text size stays the same
                        // when an item is disabled, hovered or pressed.
                        bar.BarAppearance.Disabled.Font = font;
                        bar.BarAppearance.Disabled.Options.UseFont = true;
                        bar.BarAppearance.Hovered.Font = font;
                        bar.BarAppearance.Hovered.Options.UseFont = true;

                        bar.BarAppearance.Normal.Font = font;
                        bar.BarAppearance.Normal.Options.UseFont = true;

                        bar.BarAppearance.Pressed.Font = font;
                        bar.BarAppearance.Pressed.Options.UseFont = true;
                    }
                }
                if (component is PopupMenu popupMenu)
                {
                    // The appearance belongs to the linked item, not to the link, so an item with
                    // several links is set once for each link.
                    foreach (var itemApp in popupMenu.ItemLinks.Select(x => x.Item.ItemAppearance))
                    {
                        itemApp.Disabled.Font = font;
                        itemApp.Disabled.Options.UseFont = true;
                        itemApp.Hovered.Font = font;
                        itemApp.Hovered.Options.UseFont = true;

                        itemApp.Normal.Font = font;
                        itemApp.Normal.Options.UseFont = true;

                        itemApp.Pressed.Font = font;
                        itemApp.Pressed.Options.UseFont = true;
                    }
                }
            }
        }
    }
}
