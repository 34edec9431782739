// Stand-in for the framework's polling state: the request to send, whether one is pending, whether to stop.
public class PollingRequest
{
	public RequestData_Base param;
	public bool isRequest;
	public bool isFinish;

	public PollingRequest(RequestData_Base param, bool isRequest)
	{
		this.param = param;
		this.isRequest = isRequest;
	}
}
