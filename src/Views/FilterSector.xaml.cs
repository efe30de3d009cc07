/*
 * Lets the user pick sectors from a grid in a dialog window and hands the picked names back
 * through a public list. The caller passes the sector rows in with SetinitialData before the
 * control loads, and the Loaded handler binds them to the grid. Typing in the search box binds the
 * grid to a case-insensitive subset and renumbers it, while Select All and Select None set every
 * row's tick and bind the full set again. Submit copies the ticked names into the public list and
 * closes the window with a true result, and Close returns false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PairTradeAnalyser.Models;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for FilterSector.xaml
    /// </summary>
    public partial class FilterSector : UserControl
    {
        public FilterSector()
        {
            InitializeComponent();          
        }
        /// <summary>
        /// Filled from the grid's ticked rows. If no row is ticked on Submit, the list keeps
        /// whatever it held before.
        /// </summary>
        public List<string> m_lstSelectedSectors = new List<string>();

        private ObservableCollection<FilterSectorModel> m_ColFilterSectorModel;
        /// <summary>
        /// A null argument is ignored, so rows set earlier stay; the rows are kept by reference, so
        /// ticks made in this control change the caller's objects too.
        /// </summary>
        public void SetinitialData(ObservableCollection<FilterSectorModel> LstViewmodel)
        {
            if (LstViewmodel != null)
            {
                m_ColFilterSectorModel = LstViewmodel;
            }
        }

        private void btSubmit_Click(object sender, RoutedEventArgs e)
        {
            // The ticked rows are taken, as the check boxes, Select All/None and the pre-ticking
            // set them; the search only narrows what is shown of the same rows.
            List<FilterSectorModel> lstTicked = m_ColFilterSectorModel.Where(t => t.IsSelected).ToList();
            if (lstTicked.Count > 0)
            {
                m_lstSelectedSectors.Clear();
                foreach (FilterSectorModel obj in lstTicked)
                {
                    m_lstSelectedSectors.Add(obj.SectorName);
                }
            }
            // The dialog closes with a true result whether or not anything was ticked.
            CloseDialogue(true);
        }

        private void PageFilterSector_Loaded(object sender, RoutedEventArgs e)
        {
            // Binds the full set, so SetinitialData has to run before the control loads for the
            // grid to show any rows.
            dgvFilterSector.DataContext = m_ColFilterSectorModel;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            CloseDialogue(false);
        }

        private void CloseDialogue(bool bResult = false)
        {
            // Nothing happens when the control has no host window; otherwise the flag becomes the
            // window's DialogResult, and only Submit passes true.
            Window win = Window.GetWindow(this);
            if (win != null)
            {
                win.DialogResult = bResult;
                win.Close();
            }
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_ColFilterSectorModel == null || m_ColFilterSectorModel.Count < 1)
            {
                return;
            }
            SearchData();
        }

        private void SearchData()
        {
            string strSearchValue = txtSearch.Text;

            // The placeholder counts as an empty search. The focus handlers raise TextChanged when
            // they write or clear it, and this branch then restores the full list with its 1..n
            // numbering.
            if (string.IsNullOrWhiteSpace(strSearchValue) || strSearchValue == "Search Sector....")
            {
                UpdateSNO(ref m_ColFilterSectorModel);
                dgvFilterSector.DataContext = m_ColFilterSectorModel;
                return;
            }

            // Both sides are trimmed and upper-cased, so a search for " tech " matches "Biotech"
            // and "Technology".
            strSearchValue = strSearchValue.Trim().ToUpper();
            ObservableCollection<FilterSectorModel> tempColModelNew = new ObservableCollection<FilterSectorModel>(m_ColFilterSectorModel.Where(t => t.SectorName.Trim().ToUpper().Contains(strSearchValue)).ToList());
            
            // The matches are renumbered 1..n, a single match too. Sno is set on the shared model
            // objects, so the full list's numbering changes until the search is cleared.
            if (tempColModelNew.Count > 0)
            {
                UpdateSNO(ref tempColModelNew);
            }
           
            // With no matches, an empty collection is bound and nothing is renumbered.
            dgvFilterSector.DataContext = tempColModelNew;           
        }

        private void UpdateSNO(ref ObservableCollection<FilterSectorModel> ColModel)
        {
            int nI = 1;
            // Numbers follow the collection's order, so three rows become 1, 2 and 3.
            foreach (FilterSectorModel model in ColModel)
            {
                model.Sno = nI++;
            }
        }

        private void txtSearch_GotFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSearch.Text) || txtSearch.Text == "Search Sector....")
            {
                txtSearch.Text = "";
            }
        }

        private void txtSearch_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                txtSearch.Text = "Search Sector....";
            }
        }

        private void btnSelctAll_Click(object sender, RoutedEventArgs e)
        {
            if (m_ColFilterSectorModel == null || m_ColFilterSectorModel.Count < 1)
            {
                return;
            }

            List<FilterSectorModel> NewModel = new List<FilterSectorModel>();
            NewModel.AddRange(m_ColFilterSectorModel.ToList());

            // ToList forces the lambda to run, which ticks every row of the full list on the
            // shared objects. Any search narrowing is dropped from the grid because the whole list
            // is bound again.
            NewModel.Select(c => { c.IsSelected = true; return c; }).ToList();
            dgvFilterSector.DataContext = new ObservableCollection<FilterSectorModel>(NewModel);
        }

        private void btnSelectNone_Click(object sender, RoutedEventArgs e)
        {
            if (m_ColFilterSectorModel == null || m_ColFilterSectorModel.Count < 1)
            {
                return;
            }

            List<FilterSectorModel> NewModel = new List<FilterSectorModel>();
            NewModel.AddRange(m_ColFilterSectorModel.ToList());

            // Clears every tick on the shared rows and binds the whole list again, which also
            // discards any search narrowing.
            NewModel.Select(c => { c.IsSelected = false; return c; }).ToList();
            dgvFilterSector.DataContext = null;
            dgvFilterSector.DataContext = new ObservableCollection<FilterSectorModel>(NewModel);
        }
    }
}
