/*
 * Enumerates the three single axes, then the three axis pairs.
 */
using UnityEngine;

public enum axisPostion
{
	x_dir,
	y_dir,
	z_dir,
	xy_dir,
	yz_dir,
	xz_dir,
};
