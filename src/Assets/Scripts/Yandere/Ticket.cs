/*
 * A behaviour-free component carrying only a single number.
 */
using UnityEngine;

namespace Yandere
{
	// 洋服屋・美容院の券
	public class Ticket : MonoBehaviour
	{
		public int no;		// 券の番号
	}
}
