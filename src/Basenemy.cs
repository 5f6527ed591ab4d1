/*
 * Drives a pooled enemy that is pushed leftward along x. When a collider tagged Fuego touches it,
 * it spawns a particle effect plus either a coin or a shot pickup through PoolManager. It then
 * raises the kill counter for its soyel type and, if an active quest tracks that type, the quest
 * progress. Speed and drop are re-rolled each time the object is enabled, so reused instances
 * differ.
 */
using UnityEngine;
using System.Collections.Generic;

public class Basenemy : MonoBehaviour
{

    private float waittime;

    public string soyel;

    public string partis;
    private Rigidbody bolaBody;
    private int Velocidad;
    public string Moneda;
    public string DisparoUp;
    private int sorteo;


    static Dictionary<string, int> kv;


    void OnEnable()

    {
        // Upper bounds are exclusive: sorteo is 2 or 3 and Velocidad is 20 to 49.
        sorteo = Random.Range(2, 4);
        Velocidad = Random.Range(20, 50);
        transform.position = new Vector3(transform.position.x, 27.8f, -46.6f);
        bolaBody = GetComponent<Rigidbody>();
        // Clearing velocity drops momentum left over from the object's previous use.
        bolaBody.velocity = Vector3.zero;



    }


    void Update()
    {


        // Force is scaled by deltaTime; the reset below pins y and z every frame so the body moves
        // only along x, at y 26.8 rather than the 27.8 set in OnEnable.
        bolaBody.AddForce((-Vector3.right) * Velocidad * Time.deltaTime);
        transform.position = new Vector3(transform.position.x, 26.8f, -46.6f);





    }
    void OnTriggerEnter(Collider another)
    {
        if (another.gameObject.tag == "Fuego")
        {






            Vector3 origen = transform.position;
            origen.y = origen.y + 0.7f;
			PoolManager.Spawn(partis, origen);






            // A sorteo of 2 drops a coin, and 3 drops a DisparoUp pickup.
            if (sorteo == 2)
            {
                PoolManager.Spawn(Moneda, origen);

            }
            else
            {
                PoolManager.Spawn(DisparoUp, origen);

            }


            // Each type has its own counter and mission number: Creep 3, Zombie 4, Raptor 2; any
            // other soyel value counts nothing.
            switch (soyel)
            {
                case "Creep":

                    ContadorDead.cuantosCreeps++;

                    if ((Slotx2.hagoQuest) && (Slotx2.TipoMision == 3))
                    {
                        QuestEvents.CuantosQuestDone++;
                    }
                    


                    break;
                case "Zombie":

                    ContadorDead.cuantosLolos++;

                    if ((Slotx2.hagoQuest) && (Slotx2.TipoMision == 4))
                    {
                        QuestEvents.CuantosQuestDone++;
                    }

                    break;
                case "Raptor":

                    ContadorDead.cuantosRapto++;

                    if ((Slotx2.hagoQuest) && (Slotx2.TipoMision == 2))
                    {
                        QuestEvents.CuantosQuestDone++;
                    }

                    break;




            }
        }
    }






}
