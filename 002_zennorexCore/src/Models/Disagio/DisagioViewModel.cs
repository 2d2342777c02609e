/*
 * Holds the contracts offered for disagio editing and the one currently selected.
 */
using System.Collections.Generic;

namespace zennorex.Core.Models.Disagio
{
	public class DisagioViewModel
	{
		public List<DisagioContractViewModel> Contracts { get; set; }

		public DisagioContractViewModel SelectedContract { get; set; }
	}
}
