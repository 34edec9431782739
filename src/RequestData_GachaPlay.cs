/*
 * Serializable request naming the schedule, the gacha, the payment option and the play count, all
 * set through the constructor.
 */
using System;

[System.Serializable]
public class RequestData_GachaPlay : RequestData_Base
{
	public int		gacha_schedule_id;	// ガチャスケジュールID
	public int		gacha_id;		// 実行ガチャのID
	public int		gacha_payment_id;	// 実行ガチャの消費ID
	public int		play_count;		// 実行するガチャの回数 (10連対応)

    /// <summary>
    /// Each parameter maps one to one onto the field of the same name, in declaration order.
    /// </summary>
    public RequestData_GachaPlay(int _gacha_schedule_id, int _gacha_id, int _gacha_payment_id, int _play_count)
    {
        gacha_schedule_id = _gacha_schedule_id;
        gacha_id = _gacha_id;
        gacha_payment_id = _gacha_payment_id;
        play_count = _play_count;
    }
}
