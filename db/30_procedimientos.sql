-- SIC database: procedures (as PG functions called by the stand-in with named arguments,
-- `select * from dbo.setx(a => $1, ...)`) and scalar functions.
-- Business refusals are RAISE EXCEPTION with the text the program shows (error 50000).
-- session_user stands for SQL Server's system_user (the login = usuario.nombre_usuario).
set search_path = dbo, public;

-- size of a format in its bulk unit (KG, LT, UNIDAD), through the conversion table
create or replace function gettamanogranel(tamano numeric, unidad_medida varchar)
returns numeric language sql stable as $$
    select case c.operando when '*' then $1 * c.factor when '/' then $1 / c.factor else $1 end
    from (select 1) x left join dbo.conversion c on c.unidad_medida = $2
$$;

-- bulk price: price of one format divided by its size in the bulk unit (price per kg, lt or unit)
create or replace function getpreciogranel(precio numeric, tamano numeric, unidad_medida varchar)
returns numeric language sql stable as $$
    select round($1 / nullif(dbo.gettamanogranel($2, $3), 0), 2)
$$;

-- Purchase orders ----------------------------------------------------------------------------

-- insert (cod_orden null or unknown) or update an order header; returns the order code.
-- opcion 'Fecha' only updates fecha_pago, fecha_entrega and observacion_interna.
create or replace function setordencompra(
    empresa varchar default null, direccion varchar default null, cod_proveedor numeric default null,
    fecha_compra timestamp default null, fecha_pago timestamp default null, fecha_entrega timestamp default null,
    subtotal bigint default null, iva bigint default null, total bigint default null, anular boolean default null,
    cod_orden numeric default null, impuesto integer default null, observacion varchar default null,
    nombre_fecha_entrega varchar default null, observacion_interna varchar default null,
    direccion_proveedor varchar default null, rut_proveedor integer default null, dv_proveedor varchar default null,
    razon_social_proveedor varchar default null, opcion varchar default null)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare
    v_dir smallint;
    v_cod numeric(10,0) := cod_orden;
begin
    if opcion = 'Fecha' then
        update dbo.orden_compra o
           set fecha_pago = setordencompra.fecha_pago, fecha_entrega = setordencompra.fecha_entrega,
               observacion_interna = setordencompra.observacion_interna
         where o.cod_orden = v_cod;
        if not found then
            raise exception 'La orden de compra % no existe', v_cod;
        end if;
        return v_cod;
    end if;

    select d.cod_direccion into v_dir
      from dbo.direccion d join dbo.empresa e on e.cod_empresa = d.cod_empresa
     where e.nombre_fantasia = empresa and d.direccion = setordencompra.direccion;
    if v_dir is null then
        raise exception 'No existe la dirección % de la empresa %', direccion, empresa;
    end if;
    if cod_proveedor is null and coalesce(razon_social_proveedor, '') = '' then
        raise exception 'Debe indicar el proveedor de la orden de compra';
    end if;

    if v_cod is not null and exists (select 1 from dbo.orden_compra o where o.cod_orden = v_cod) then
        if exists (select 1 from dbo.aprobada a where a.cod_orden = v_cod) then
            raise exception 'La orden de compra % ya está aprobada y no se puede modificar', v_cod;
        end if;
        update dbo.orden_compra o set
            cod_direccion = v_dir, cod_proveedor = setordencompra.cod_proveedor,
            rut_proveedor = setordencompra.rut_proveedor, dv_proveedor = setordencompra.dv_proveedor,
            razon_social_proveedor = setordencompra.razon_social_proveedor,
            direccion_proveedor = setordencompra.direccion_proveedor,
            fecha_compra = coalesce(setordencompra.fecha_compra, o.fecha_compra),
            fecha_pago = setordencompra.fecha_pago, fecha_entrega = setordencompra.fecha_entrega,
            nombre_fecha_entrega = setordencompra.nombre_fecha_entrega,
            subtotal = coalesce(setordencompra.subtotal, 0), impuesto = coalesce(setordencompra.impuesto, 0),
            iva = coalesce(setordencompra.iva, 0), total = coalesce(setordencompra.total, 0),
            observacion = setordencompra.observacion, observacion_interna = setordencompra.observacion_interna,
            anulada = coalesce(anular, o.anulada)
        where o.cod_orden = v_cod;
    else
        if v_cod is null then
            select coalesce(max(o.cod_orden), 0) + 1 into v_cod from dbo.orden_compra o;
        end if;
        insert into dbo.orden_compra (cod_orden, cod_direccion, cod_proveedor, rut_proveedor, dv_proveedor,
            razon_social_proveedor, direccion_proveedor, fecha_compra, fecha_pago, fecha_entrega,
            nombre_fecha_entrega, subtotal, impuesto, iva, total, observacion, observacion_interna, anulada)
        values (v_cod, v_dir, cod_proveedor, rut_proveedor, dv_proveedor, razon_social_proveedor,
            direccion_proveedor, coalesce(fecha_compra, now()), fecha_pago, fecha_entrega,
            nombre_fecha_entrega, coalesce(subtotal, 0), coalesce(impuesto, 0), coalesce(iva, 0),
            coalesce(total, 0), observacion, observacion_interna, coalesce(anular, false));
    end if;
    return v_cod;
end $$;

-- one order line (the caller deletes the order's lines first and inserts them all again)
create or replace function setdetalleorden(
    cod_orden numeric, cod_producto numeric, marca varchar default null, cantidad numeric default null,
    precio_unitario numeric default null, total_unitario numeric default null, embalaje varchar default null,
    unidades_embalaje integer default null, precio_granel numeric default null, cantidad_granel numeric default null)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    if coalesce(cantidad, 0) <= 0 then
        raise exception 'La cantidad del producto % debe ser mayor que cero', cod_producto;
    end if;
    insert into dbo.detalle_pedido (cod_orden, linea, cod_producto, marca, cantidad, precio_unitario,
        total_unitario, embalaje, unidades_embalaje, precio_granel, cantidad_granel)
    select cod_orden, coalesce(max(d.linea), 0) + 1, cod_producto, marca, cantidad,
           coalesce(precio_unitario, 0), coalesce(total_unitario, cantidad * coalesce(precio_unitario, 0)),
           embalaje, unidades_embalaje, precio_granel, cantidad_granel
      from dbo.detalle_pedido d where d.cod_orden = setdetalleorden.cod_orden;
end $$;

-- approve an order as the current login; refused when it is annulled, already approved, empty,
-- or when it goes over the user's monthly amount authorised for the order's address (autorizado)
create or replace function aprobarorden(cod_orden numeric, observacion varchar default null)
returns void language plpgsql as $$
#variable_conflict use_variable
declare
    o       dbo.orden_compra%rowtype;
    v_monto integer;
    v_usado bigint;
begin
    select * into o from dbo.orden_compra x where x.cod_orden = aprobarorden.cod_orden;
    if not found then
        raise exception 'La orden de compra % no existe', cod_orden;
    end if;
    if o.anulada then
        raise exception 'La orden de compra % está anulada', cod_orden;
    end if;
    if exists (select 1 from dbo.aprobada a where a.cod_orden = o.cod_orden) then
        raise exception 'La orden de compra % ya está aprobada', cod_orden;
    end if;
    if not exists (select 1 from dbo.detalle_pedido d where d.cod_orden = o.cod_orden) then
        raise exception 'La orden de compra % no tiene productos', cod_orden;
    end if;
    select a.monto_autorizado into v_monto from dbo.autorizado a
     where a.nombre_usuario = session_user and a.cod_direccion = o.cod_direccion;
    if v_monto is null then
        raise exception 'El usuario % no está autorizado para aprobar órdenes de compra de esta dirección', session_user;
    end if;
    -- what this user already approved this month at this address
    select coalesce(sum(x.total), 0) into v_usado
      from dbo.orden_compra x join dbo.aprobada a on a.cod_orden = x.cod_orden
     where not x.anulada and a.nombre_usuario = session_user and x.cod_direccion = o.cod_direccion
       and date_trunc('month', x.fecha_compra) = date_trunc('month', now());
    if v_usado + o.total > v_monto then
        raise exception 'La orden de compra % por $% supera su monto autorizado mensual (saldo disponible: $%)',
            cod_orden, o.total, v_monto - v_usado;
    end if;
    insert into dbo.aprobada (cod_orden, nombre_usuario, fecha_aprobacion, observacion)
    values (o.cod_orden, session_user, now(), nullif(observacion, ''));
end $$;

-- Units ---------------------------------------------------------------------------------------

-- opcion 'Unidad Medida': upsert a unit; 'Conversion': upsert the bulk conversion of unidad_medida
create or replace function setunidadmedida(
    unidad_medida varchar, descripcion varchar default null, unidad_hasta varchar default null,
    operando varchar default null, factor numeric default null, opcion varchar default null)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    if opcion = 'Unidad Medida' then
        insert into dbo.unidad_medida as u (unidad_medida, descripcion) values (upper(unidad_medida), descripcion)
        on conflict on constraint unidad_medida_pkey do update set descripcion = excluded.descripcion;
    elsif opcion = 'Conversion' then
        insert into dbo.conversion as c (unidad_medida, uni_unidad_medida, operando, factor)
        values (upper(unidad_medida), upper(unidad_hasta), operando, factor)
        on conflict on constraint conversion_unidad_medida_key do update
           set uni_unidad_medida = excluded.uni_unidad_medida, operando = excluded.operando, factor = excluded.factor;
    else
        raise exception 'Opción desconocida: %', opcion;
    end if;
end $$;

-- Warehouse issues (egresos) -----------------------------------------------------------------

-- insert (cod_despacho null or unknown) or update an issue header; returns its code.
-- Updating deletes the issue's lines: the caller inserts them again with setdetalledespacho.
-- The warehouse is given by code or by description (bodega).
create or replace function setdespacho(
    cod_despacho numeric default null, cod_bodega numeric default null, bodega varchar default null,
    fecha_egreso timestamp default null, cantidad_guias integer default null, observacion varchar default null,
    anulado boolean default null, proceso varchar default null, ruta varchar default null,
    rut_destino varchar default null, destino varchar default null, direccion_destino varchar default null,
    comuna_destino varchar default null, chofer varchar default null, rut_chofer varchar default null,
    patente varchar default null, motivo varchar default null, fecha_desde timestamp default null,
    fecha_hasta timestamp default null, fecha_solicitud timestamp default null,
    fecha_entrega timestamp default null, opcion varchar default null)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare
    v_cod numeric(10,0) := cod_despacho;
    v_bod numeric(10,0) := cod_bodega;
begin
    if v_bod is null then
        select b.cod_bodega into v_bod from dbo.bodega b where b.descripcion = bodega;
    end if;
    if v_bod is null or not exists (select 1 from dbo.bodega b where b.cod_bodega = v_bod) then
        raise exception 'Debe seleccionar una bodega válida';
    end if;
    if v_cod is not null and exists (select 1 from dbo.despacho s where s.cod_despacho = v_cod) then
        if exists (select 1 from dbo.aprobado_despacho a where a.cod_despacho = v_cod) then
            raise exception 'El egreso % ya está aprobado y no se puede modificar', v_cod;
        end if;
        update dbo.despacho s set
            cod_bodega = v_bod, fecha_egreso = coalesce(setdespacho.fecha_egreso, s.fecha_egreso),
            cantidad_guias = setdespacho.cantidad_guias, observacion = setdespacho.observacion,
            anulado = coalesce(setdespacho.anulado, s.anulado),
            -- fields the issue screen does not edit keep their value when not sent
            proceso = coalesce(setdespacho.proceso, s.proceso), ruta = coalesce(setdespacho.ruta, s.ruta),
            rut_destino = coalesce(setdespacho.rut_destino, s.rut_destino),
            destino = coalesce(setdespacho.destino, s.destino),
            direccion_destino = coalesce(setdespacho.direccion_destino, s.direccion_destino),
            comuna_destino = coalesce(setdespacho.comuna_destino, s.comuna_destino),
            chofer = coalesce(setdespacho.chofer, s.chofer), rut_chofer = coalesce(setdespacho.rut_chofer, s.rut_chofer),
            patente = coalesce(setdespacho.patente, s.patente), motivo = coalesce(setdespacho.motivo, s.motivo),
            fecha_desde = coalesce(setdespacho.fecha_desde, s.fecha_desde),
            fecha_hasta = coalesce(setdespacho.fecha_hasta, s.fecha_hasta),
            fecha_solicitud = coalesce(setdespacho.fecha_solicitud, s.fecha_solicitud),
            fecha_entrega = coalesce(setdespacho.fecha_entrega, s.fecha_entrega)
        where s.cod_despacho = v_cod;
        delete from dbo.detalle_despacho d where d.cod_despacho = v_cod;
    else
        if v_cod is null then
            select coalesce(max(s.cod_despacho), 0) + 1 into v_cod from dbo.despacho s;
        end if;
        insert into dbo.despacho (cod_despacho, cod_bodega, fecha_egreso, cantidad_guias, observacion, anulado,
            proceso, ruta, rut_destino, destino, direccion_destino, comuna_destino, chofer, rut_chofer,
            patente, motivo, fecha_desde, fecha_hasta, fecha_solicitud, fecha_entrega)
        values (v_cod, v_bod, coalesce(fecha_egreso, now()), cantidad_guias, observacion, coalesce(anulado, false),
            proceso, ruta, rut_destino, destino, direccion_destino, comuna_destino, chofer, rut_chofer,
            patente, motivo, fecha_desde, fecha_hasta, fecha_solicitud, fecha_entrega);
    end if;
    return v_cod;
end $$;

create or replace function setdetalledespacho(
    cod_despacho numeric, cod_producto numeric, cantidad numeric default null, marca varchar default null)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    if coalesce(cantidad, 0) <= 0 then
        raise exception 'La cantidad del producto % debe ser mayor que cero', cod_producto;
    end if;
    insert into dbo.detalle_despacho (cod_despacho, linea, cod_producto, marca, cantidad)
    select cod_despacho, coalesce(max(d.linea), 0) + 1, cod_producto, nullif(marca, ''), cantidad
      from dbo.detalle_despacho d where d.cod_despacho = setdetalledespacho.cod_despacho;
end $$;

-- Inventory -----------------------------------------------------------------------------------

-- recompute one month of stock of a warehouse (given by description; empresa and direccion,
-- when given, must match it): for each product, the balance carried from its latest earlier
-- month + goods received that month (non-annulled receipts) - goods issued that month
-- (approved, non-annulled issues). recalcular false leaves an already computed month as it is.
create or replace function setinventario(
    empresa varchar default null, direccion varchar default null, bodega varchar default null,
    mes integer default null, anio integer default null, recalcular boolean default true)
returns void language plpgsql as $$
#variable_conflict use_variable
declare
    v_bod numeric(10,0);
    v_ini timestamp;
begin
    select b.cod_bodega into v_bod
      from dbo.bodega b join dbo.direccion d on d.cod_direccion = b.cod_direccion
      join dbo.empresa e on e.cod_empresa = d.cod_empresa
     where b.descripcion = bodega
       and (coalesce(setinventario.direccion, '') = '' or d.direccion = setinventario.direccion)
       and (coalesce(empresa, '') = '' or e.nombre_fantasia = empresa);
    if v_bod is null then
        raise exception 'No existe la bodega % en la dirección y empresa indicadas', coalesce(bodega, '');
    end if;
    mes  := coalesce(mes, extract(month from now()));
    anio := coalesce(anio, extract(year from now()));
    v_ini := make_timestamp(anio, mes, 1, 0, 0, 0);
    if not coalesce(recalcular, true) and exists (select 1 from dbo.inventario i
            where i.cod_bodega = v_bod and i.mes = setinventario.mes and i.anio = setinventario.anio) then
        return;
    end if;

    insert into dbo.inventario as inv (cod_bodega, cod_producto, mes, anio, cantidad, ingreso, egreso, precio_unitario, fecha)
    select v_bod, x.cod_producto, mes, anio,
           coalesce(ant.saldo, 0),
           coalesce((select sum(de.cantidad) from dbo.entrega en
                       join dbo.detalle_entrega de on de.cod_entrega = en.cod_entrega
                      where en.cod_bodega = v_bod and not en.anulada and de.cod_producto = x.cod_producto
                        and en.fecha >= v_ini and en.fecha < v_ini + interval '1 month'), 0),
           coalesce((select sum(dd.cantidad) from dbo.despacho s
                       join dbo.aprobado_despacho a on a.cod_despacho = s.cod_despacho
                       join dbo.detalle_despacho dd on dd.cod_despacho = s.cod_despacho
                      where s.cod_bodega = v_bod and not s.anulado and dd.cod_producto = x.cod_producto
                        and s.fecha_egreso >= v_ini and s.fecha_egreso < v_ini + interval '1 month'), 0),
           coalesce((select dp.precio_unitario from dbo.detalle_pedido dp
                       join dbo.orden_compra o on o.cod_orden = dp.cod_orden and not o.anulada
                       join dbo.aprobada a on a.cod_orden = o.cod_orden
                      where dp.cod_producto = x.cod_producto and o.fecha_compra < v_ini + interval '1 month'
                      order by o.fecha_compra desc limit 1), ant.precio_unitario),
           now()
      from (select i.cod_producto from dbo.inventario i
             where i.cod_bodega = v_bod and (i.anio, i.mes) <= (anio, mes)
            union
            select de.cod_producto from dbo.entrega en join dbo.detalle_entrega de on de.cod_entrega = en.cod_entrega
             where en.cod_bodega = v_bod and en.fecha >= v_ini and en.fecha < v_ini + interval '1 month'
            union
            select dd.cod_producto from dbo.despacho s join dbo.detalle_despacho dd on dd.cod_despacho = s.cod_despacho
             where s.cod_bodega = v_bod and s.fecha_egreso >= v_ini and s.fecha_egreso < v_ini + interval '1 month'
           ) x
      left join lateral (select i.cantidad + i.ingreso - i.egreso as saldo, i.precio_unitario from dbo.inventario i
                          where i.cod_bodega = v_bod and i.cod_producto = x.cod_producto and (i.anio, i.mes) < (anio, mes)
                          order by i.anio desc, i.mes desc limit 1) ant on true
    on conflict on constraint inventario_pkey do update
       set cantidad = excluded.cantidad, ingreso = excluded.ingreso, egreso = excluded.egreso,
           precio_unitario = excluded.precio_unitario, fecha = excluded.fecha;
end $$;

-- approve an issue as the current login; its month's stock is recomputed
create or replace function aprobardespacho(cod_despacho numeric)
returns void language plpgsql as $$
#variable_conflict use_variable
declare
    s dbo.despacho%rowtype;
    v_bodega varchar;
begin
    select * into s from dbo.despacho x where x.cod_despacho = aprobardespacho.cod_despacho;
    if not found then
        raise exception 'El egreso % no existe', cod_despacho;
    end if;
    if s.anulado then
        raise exception 'El egreso % está anulado', cod_despacho;
    end if;
    if exists (select 1 from dbo.aprobado_despacho a where a.cod_despacho = s.cod_despacho) then
        raise exception 'El egreso % ya está aprobado', cod_despacho;
    end if;
    if not exists (select 1 from dbo.detalle_despacho d where d.cod_despacho = s.cod_despacho) then
        raise exception 'El egreso % no tiene productos', cod_despacho;
    end if;
    insert into dbo.aprobado_despacho (cod_despacho, nombre_usuario, fecha_aprobacion)
    values (s.cod_despacho, session_user, now());
    select b.descripcion into v_bodega from dbo.bodega b where b.cod_bodega = s.cod_bodega;
    perform dbo.setinventario(bodega => v_bodega, mes => extract(month from s.fecha_egreso)::integer,
                              anio => extract(year from s.fecha_egreso)::integer);
end $$;

