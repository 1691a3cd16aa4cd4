/*
 * Contract for one page of a multi-page wizard: its title, button visibility and labels, setup,
 * leave and cancel checks, a next-page request event, and periodic refresh.
 */
using System;

namespace OptionMotorDBSERVO2
{
  internal interface ISubWizard
  {
    // returns the Title of the Sheet
    string Title { get; }
    bool ShowPrevButton { get; }
    bool ShowNextButton { get; }
    bool ShowCancelButton { get; }
    string ButtonTextPrev { get; }
    string ButtonTextNext { get; }
    string ButtonTextCancel { get; }

    void InitPage();  

    bool TryLeavePage();

    bool TryCancel();
    event EventHandler NextPageRequested;

    void CyclicUpdate();
	}
}
